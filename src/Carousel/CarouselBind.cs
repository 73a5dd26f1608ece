/*
 * Passes a sibling Carousel's actions to AutoBind under names built from a configurable prefix,
 * then sets the carousel's first state. Init caches the Carousel on awake. BindOnStart runs the
 * base binding start, binds six actions, and then applies _showOnStart.
 */
using org.ElvoMex.Core;

namespace org.ElvoMex.Tools.Carousel
{
    [UnityEngine.RequireComponent(typeof(Carousel))]
    public class CarouselBind : Binder
    {
        [UnityEngine.SerializeField] private bool _showOnStart = true;
        [UnityEngine.SerializeField] private string _field = "Carousel";
        
        private Carousel _carousel;

        public CarouselBind()
        {
            AddAwake(Init);
        }

        public void Init()
        {
            _carousel = GetComponent<Carousel>();
        }

        protected override void BindOnStart()
        {
            base.BindOnStart();

            // Each name is the prefix plus the member name, so with the default prefix "Carousel"
            // this one is "CarouselNext".
            AutoBind( _field + nameof(Carousel.Next) , _carousel.Next);
            AutoBind( _field + nameof(Carousel.Prev) , _carousel.Prev);
            AutoBind( _field + nameof(Carousel.Click), _carousel.Click);
            AutoBind( _field + nameof(Carousel.Hide) , _carousel.Hide);
            AutoBind( _field + nameof(Carousel.Show) , CarouselShow);
            // "Show" shows the carousel but leaves it disabled, while "Activate" shows and enables
            // it.
            AutoBind( _field + "Activate" , CarouselActivate );
            
            
            StartThis();
        }

        private void StartThis()
        {
            if (_showOnStart)
            {
                // Calling both ends with the carousel shown and enabled, because CarouselActivate
                // runs last and calls SetEnable(true).
                CarouselShow();
                CarouselActivate();
            }
            else
            {
                _carousel.Hide();
            }
        }

        private void CarouselActivate()
        {
            _carousel.Show();
            _carousel.SetEnable(true);
        }
        
        private void CarouselShow()
        {
            _carousel.Show();
            _carousel.SetEnable(false);
        }
    }
}
