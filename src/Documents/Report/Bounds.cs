/*
 * Holds a float range with a clamp; QuickImage.GetBounds returns one with equal ends to report a
 * fixed width.
 */
namespace Infragistics.Documents.Report
{
   internal class Bounds
   {
      #region Member Variables

      private float _min;
      private float _max;

      #endregion Member Variables

      #region Constructor

      public Bounds()
      {
      }

      public Bounds(float min, float max)
      {
         _min = min;
         _max = max;
      }

      #endregion Constructor

      #region Properties

      public float Max
      {
         get
         {
            return _max;
         }
         set
         {
            _max = value;
         }
      }

      public float Min
      {
         get
         {
            return _min;
         }
         set
         {
            _min = value;
         }
      }

      #endregion Properties

      #region Methods

      /// <summary>
      /// Max is checked before Min, so Min wins when Min exceeds Max; with 0 and 10, 12 becomes 10
      /// and -3 becomes 0.
      /// </summary>
      public float Fit(float value)
      {
         if (value > _max)
            value = _max;

         if (value < _min)
            value = _min;

         return value;
      }

      #endregion Methods
   }
}
