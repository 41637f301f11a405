using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Interaction Element
	/// </summary>
	[System.Runtime.InteropServices.ComVisible( true )]
    public class InteractionElement
	{
		/// <summary>
		/// Bit mask of interaction events this element reacts to.
		/// </summary>
		private InteractionEvent	mFireMask;
		/// <summary>
		/// Pattern tested against a primitive path to decide whether this element applies.
		/// </summary>
		private Regex				mRegex;
		/// <summary>
		/// Stays null when the element was built with the description-only constructor.
		/// </summary>
		private InteractionHandler	mInteractionHandler;
		private string              description;           

		/// <summary>
		/// Create an interaction element for the given interaction event and pattern with a method to invoke
		/// </summary>
		/// <param name="mFireMask">what interactions fire in setting our </param>
		/// <param name="mRegex">the regular expression the path should match</param>
		/// <param name="mInteractionHandler">a delegate to invoke when the element is done processing</param>
		public InteractionElement( InteractionEvent mFireMask, Regex mRegex, InteractionHandler mInteractionHandler )
		{
			this.mFireMask = mFireMask;
			this.mRegex = mRegex;
			this.mInteractionHandler = mInteractionHandler;
		}
       
        /// <summary>
        /// Create an interaction element for the given interaction event and pattern with a description
        /// </summary>
        /// <param name="mFireMask">what interactions fire in setting our </param>
        /// <param name="mRegex">the regular expression the path should match</param>
        /// <param name="description">description of the interactionElement</param>
        public InteractionElement(InteractionEvent mFireMask, Regex mRegex, string description)
        {
            // No handler is set here, so Handler reads null until it is assigned.
            this.mFireMask          = mFireMask;
            this.mRegex             = mRegex;
            this.description        = description;
        }

        /// <summary>
        /// Create an interaction element for the given interaction event and pattern with a method to invoke and a description
        /// </summary>
        /// <param name="mFireMask">what interactions fire in setting our</param>
        /// <param name="mRegex">the regular expression the path should match</param>
        /// <param name="mInteractionHandler">a delegate to invoke when the element is done processing</param>
        /// <param name="description">description of the interactionElement</param>
        public InteractionElement(InteractionEvent mFireMask, Regex mRegex, InteractionHandler mInteractionHandler, string description)
        {
            this.mFireMask = mFireMask;
            this.mRegex = mRegex;
            this.mInteractionHandler = mInteractionHandler;
            this.description = description;
        }
        
        /// <summary>
        /// Get/Set the Description of the interactionElement
        /// </summary>
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

		/// <summary>
		/// Get/Set the interaction event used 
		/// </summary>
		public InteractionEvent FireMask
		{
			// The mask is returned as stored; no check limits which event bits are combined.
			get
			{
				return mFireMask;
			}
			set
			{
				mFireMask = value;
			}
		}


		/// <summary>
		/// Get/Set the Regex Expression used
		/// </summary>
		public Regex FireExp
		{
			// Replacing the pattern changes which paths match from then on; the old pattern is not
			// kept.
			get
			{
				return mRegex;
			}
			set
			{
				mRegex = value;
			}
		}


		/// <summary>
		/// Get/Set the delegate 
		/// </summary>
		public InteractionHandler Handler
		{
			get
			{
				return mInteractionHandler;
			}
			set
			{
				mInteractionHandler = value;
			}
		}

	}
}
