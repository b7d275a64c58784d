/*
 * Ties a behavior to the control it is attached to and keeps the behavior's BindingContext equal
 * to the control's. Bindings declared on the behavior then resolve against the same view model as
 * the control. The context is copied once at attach time and again on every BindingContextChanged
 * of the control, until detach unsubscribes.
 */
using Xamarin.Forms;

namespace SELLEZO.ValsaZo.Aluno.Application.CustomControls
{
    public class BehaviorBase<T> : Behavior<T> where T : BindableObject
    {
        public T AssociatedObject { get; private set; }

        protected override void OnAttachedTo(T bindable)
        {
            base.OnAttachedTo(bindable);
            // This assignment must come before the BindingContext line below, because setting the
            // context runs the override that reads AssociatedObject.
            this.AssociatedObject = bindable;

            if (bindable.BindingContext != null)
            {
                this.BindingContext = bindable.BindingContext;
            }

            bindable.BindingContextChanged += OnBindingContextChanged;
        }

        protected override void OnDetachingFrom(T bindable)
        {
            base.OnDetachingFrom(bindable);
            // The handler is removed before AssociatedObject is cleared, since the handler reads
            // AssociatedObject.
            bindable.BindingContextChanged -= OnBindingContextChanged;
            this.AssociatedObject = null;
        }

        void OnBindingContextChanged(object sender, System.EventArgs e)
        {
            OnBindingContextChanged();
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            BindingContext = AssociatedObject.BindingContext;
        }
    }
}
