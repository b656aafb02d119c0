/*
 * A templated control that holds two pieces of UI content and flips between them each time its
 * main grid is clicked. The constructor sets the default style key so the control's template is
 * looked up by its type. OnApplyTemplate needs a Grid named PART_MainGrid in that template and
 * attaches the click handler to it. Each click plays the "rotateStart" or "rotateEnd" visual
 * state, chosen by the side currently showing, and then records that the other side is now
 * showing.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace SudokuFrontEnd
{
    public class Flipper3DControl : Control
    {
        public Flipper3DControl()
        {
            this.DefaultStyleKey = typeof(Flipper3DControl);
        }

        /// <summary>
        /// Both content properties default to null, so a side shows nothing until content is
        /// assigned.
        /// </summary>
        public static readonly DependencyProperty FrontContentProperty =
            DependencyProperty.Register("FrontContent", typeof(UIElement), typeof(Flipper3DControl), new PropertyMetadata(null));

        public static readonly DependencyProperty BackContentProperty =
            DependencyProperty.Register("BackContent", typeof(UIElement), typeof(Flipper3DControl), new PropertyMetadata(null));

        public override void OnApplyTemplate()
        {
            Grid mainGrid = this.GetTemplateChild("PART_MainGrid") as Grid;
            mainGrid.MouseLeftButtonDown += new MouseButtonEventHandler(mainGrid_MouseLeftButtonDown);
            base.OnApplyTemplate();
        }

        /// <summary>
        /// Starts true, so the first click plays "rotateStart".
        /// </summary>
        private bool _isFrontSideVisible = true;
        private void mainGrid_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The state is chosen from the flag before the flag is toggled below.
            if (_isFrontSideVisible)
                VisualStateManager.GoToState(this, "rotateStart", true);
            else
                VisualStateManager.GoToState(this, "rotateEnd", true);

            _isFrontSideVisible = !_isFrontSideVisible;
        }

        public UIElement FrontContent
        {
            get
            {
                return (UIElement)GetValue(FrontContentProperty);
            }
            set
            {
                SetValue(FrontContentProperty, value);
            }
        }

        public UIElement BackContent
        {
            get
            {
                return (UIElement)GetValue(BackContentProperty);
            }
            set
            {
                SetValue(BackContentProperty, value);
            }
        }

    }
}
