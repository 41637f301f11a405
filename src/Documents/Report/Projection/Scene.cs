/*
 * A plain mutable rectangle of left, top, width and height. Values are stored as given with no
 * checks, so negative values pass through. ImageArea offsets its drawing by Left and Top and sizes
 * the image from Width and Height.
 */
namespace Infragistics.Documents.Report.Projection
{
    internal class Scene
    {
        private float _left;
        private float _top;
        
        private float _width;
        private float _height;

        /// <summary>
        /// The parameterless constructor leaves all four values at zero.
        /// </summary>
        public Scene()
        {
        }

        public Scene(float left, float top, float width, float height)
        {
            _left = left;
            _top = top;
            
            _width = width;
            _height = height;
        }

        public float Height
        {
            get { return _height; }
            set { _height = value; }
        }

        public float Left
        {
            get { return _left; }
            set { _left = value; }
        }

        public float Top
        {
            get { return _top; }
            set { _top = value; }
        }

        public float Width
        {
            get { return _width; }
            set { _width = value; }
        }
    }
}
