/*
 * Places one bitmap as a single block that is never split: its width is either its pixel width
 * converted to points or the parent scene width minus margins, and its height follows from the
 * image's aspect ratio. Measure runs the shared state machine but creates at most one ImageArea,
 * going from Create to Layout in every mode. When the image does not fit it returns BreakBefore
 * once, and on the fresh pass places it anyway. GetBounds reports the same fixed width as both
 * minimum and maximum, and SetTransparentColor can take the colour from the image itself.
 */
using System;

namespace Infragistics.Documents.Report
{
   internal class QuickImage : Block, IQuickImage
   {
      #region Member Variables

      private Graphics.Image _value;
      private Graphics.Color _transparentColor;
      /// <summary>
      /// Opacity, 1 by default; the setter keeps it within 0 to 1.
      /// </summary>
      private float _alpha;
      private bool _stretch;

      /// <summary>
      /// Set only through InitializeParent, which rejects null; null until then.
      /// </summary>
      private object parent;

      #endregion Member Variables

      #region Constructor

      public QuickImage(Report report, Graphics.Image value)
         : base(report)
      {
         this._value = value;
         _alpha = 1f;
      }

      #endregion Constructor

      #region IQuickImage Members

      public float Alpha
      {
         get
         {
            return _alpha;
         }
         set
         {
            // Both ends are allowed: 0 and 1 pass, while 1.01 throws ArgumentOutOfRangeException
            // with no parameter name.
            if (value < 0f || value > 1f)
               throw new ArgumentOutOfRangeException(null, "[0.0, 1.0]");

            _alpha = value;
         }
      }

      public object Parent
      {
         get { return parent; }
      }

      public bool Stretch
      {
         get
         {
            return _stretch;
         }
         set
         {
            _stretch = value;
         }
      }

      public Graphics.Color TransparentColor
      {
         get 
         { 
            return _transparentColor; 
         }
         set 
         { 
            _transparentColor = value; 
         }
      }

      public Graphics.Image Value
      {
         get
         {
            return _value;
         }
      }

      public void InitializeParent(object parent)
      {
         if (parent == null)
            throw new ArgumentNullException("parent");

         this.parent = parent;
      }

      public void SetTransparentColor(string value)
      {
         if (value == null)
            throw new ArgumentNullException("value");

         // The exact, case-sensitive string Auto takes the colour of the image's top-left pixel;
         // any other text goes to Color.Parse.
         if (value == "Auto")
            _transparentColor = _value.GetPixel(0, 0);
         else
            _transparentColor = Graphics.Color.Parse(value);
      }

      #endregion IQuickImage Members

      #region Methods

      /// <summary>
      /// Min and max are equal, so the width is fixed. Example: stretched into a 500 wide scene
      /// with margins 20 and 30 gives content 450 and bounds 500 to 500; unstretched, the result is
      /// the converted pixel width plus 50.
      /// </summary>
      public override Bounds GetBounds(Projection.Composition composition, Graphics.IGraphics graphics)
      {
         float contentWidth = 0f;
         float offsetX = _margins == null ? 0f : (_margins.Left + _margins.Right);

         if (_stretch)
            contentWidth = composition.Scene.Width - offsetX;
         else
            contentWidth = Utils.Converter.PixelsToPoints(_value.Width);

         return new Bounds(contentWidth + offsetX, contentWidth + offsetX);
      }

      public override MeasureResult Measure(Projection.Composition composition, Graphics.IGraphics graphics, MeasureMode mode)
      {
         Projection.Image.ImageArea area = null;

         // Width and height are worked out on every call from the current scene, before the state
         // machine runs.
         float destWidth = 0f;

         // Make sure that the image can fit without changing its relative dimensions.
         if (_stretch)
         {
            destWidth = composition.Scene.Width;
            if (_margins != null) 
               destWidth -= _margins.Left + _margins.Right;
         }
         else
         {
            destWidth = Utils.Converter.PixelsToPoints(_value.Width);
         }

         // Margins wider than the scene would give a negative width, which is clamped to 0.
         if (destWidth < 0f)
            destWidth = 0f;

         float destHeight = 0f;
         // Height keeps the aspect ratio: a 200 by 100 pixel image stretched to 400 points is 200
         // points high. A zero pixel width falls back to the converted pixel height, avoiding
         // division by zero.
         if(_value.Width != 0)
            destHeight = ((float)_value.Height / (float)_value.Width) * destWidth;
         else
            destHeight = Utils.Converter.PixelsToPoints(_value.Height);

         if(destHeight < 0f)
            destHeight = 0f;

         while (true)
         {
            switch (_state)
            {
               case MeasureState.Start:
               {
                  _freshBreak = false;
                  switch (mode)
                  {
                  case MeasureMode.Normal:
                     {
                        _state = MeasureState.CheckOffset;
                        break;
                     }
                  case MeasureMode.Flush:
                     {
                        if (composition.ResidualHeight > 0f)
                           _state = MeasureState.Create;
                        else
                           _state = MeasureState.End;
                        break;
                     }
                  case MeasureMode.MasterFlush:
                     {
                        _state = MeasureState.Create;
                        break;
                     }
                  }
                  break;
               }
               case MeasureState.FreshBreak:
               {
                  _freshBreak = true;
                  switch (mode)
                  {
                  case MeasureMode.Normal:
                     {
                        _state = MeasureState.CheckOffset;
                        break;
                     }
                  case MeasureMode.Flush:
                     {
                        if (composition.ResidualHeight > 0f)
                           _state = MeasureState.Create;
                        else
                           _state = MeasureState.End;
                        break;
                     }
                  case MeasureMode.MasterFlush:
                     {
                        _state = MeasureState.Create;
                        break;
                     }
                  }
                  break;
               }
               case MeasureState.CheckOffset:
               {
                  // Space needed is image height plus top and bottom margins, e.g. 200 + 10 + 10 =
                  // 220.
                  float offset = destHeight;
                  if (_margins != null)
                     offset += (_margins.Top + _margins.Bottom);
                  
                  // On a fresh page the image is placed even when it does not fit, so an image
                  // taller than a whole page does not return BreakBefore every time.
                  if (composition.ResidualHeight < offset && !_freshBreak)
                  {
                     _state = MeasureState.FreshBreak;
                     return MeasureResult.BreakBefore;
                  }
                  _state = MeasureState.Create;
                  break;
               }
               case MeasureState.Create:
               {
                  // The area sits below what the parent has already used, shifted by the left and
                  // top margins, and takes the computed image size rather than the parent's
                  // residual height.
                  area = new Projection.Image.ImageArea(_value, _transparentColor, _alpha, false);
                  area.Fake = true;
                  area.Parent = composition;
                  area.Left = composition.Scene.Left;
                  area.Top = composition.Scene.Top + composition.ActiveHeight;
                  if (_margins != null)
                  {
                     area.Left += _margins.Left;
                     area.Top += _margins.Top;
                  }
                  area.Width = destWidth;
                  area.Height = destHeight;
                  area.Margins = _margins;
                  area.ResetScene();
                  // Layout follows Create in every mode, so Flush and MasterFlush place the image
                  // exactly as Normal does.
                  _state = MeasureState.Layout;
                  break;
               }
               case MeasureState.Layout:
               {
                  // The parent grows by image height plus vertical margins, even when that exceeds
                  // the remaining height on a fresh break.
                  composition.Content.Add(area);
                  composition.ActiveHeight += destHeight;
                  if (_margins != null)
                     composition.ActiveHeight += (_margins.Top + _margins.Bottom);

                  _state = MeasureState.End;
                  break;
               }
               case MeasureState.End:
               {
                  return MeasureResult.Ok;
               }
            }
         }
      }

      /// <summary>
      /// No children, so the visitor sees only enter and exit for this image.
      /// </summary>
      public override void Process(Visitor visitor)
      {
         visitor.Process(this);
         visitor.Exit(this);
      }

      #endregion Methods

      #region Overrides

      public override ElementType Type
      {
         get
         {
            return ElementType.QuickImage;
         }
      }

      #endregion Overrides
   }
}
