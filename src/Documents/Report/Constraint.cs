/*
 * Public, COM-visible float range with a clamp, working the same way as the internal Bounds class.
 */
using System.Runtime.InteropServices;

namespace Infragistics.Documents.Report
{
   [ComVisible(true)]
   public class Constraint
   {
      #region Member Variables

      private float _min;
      private float _max;

      #endregion Member Variables

      #region Constructor

      public Constraint()
      {
      }

      public Constraint(float min, float max)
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
      /// Max is checked first, then Min, so Min wins when Min exceeds Max; with 0 and 100, 150
      /// becomes 100. A default instance has both at 0 and returns 0 for any non-NaN input.
      /// </summary>
      public float Apply(float value)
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
