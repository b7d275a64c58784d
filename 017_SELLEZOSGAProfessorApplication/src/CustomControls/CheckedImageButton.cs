/*
 * An image button that acts as a checkbox: each click flips IsChecked, and the icon switches
 * between an on image and an off image. IsChecked is a two-way bindable property, so a toggled
 * value flows back to a bound view model. A value set from a binding also updates the icon through
 * the property-changed callback.
 */
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class CheckedImageButton : ImageButton
    {
        public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(
            "IsChecked",
            typeof(bool),
            typeof(CheckedImageButton),
            default(bool),
            BindingMode.TwoWay,
            propertyChanged: (bo, oldValue, newValue) =>
            {
                (bo as CheckedImageButton).SetIsCheckedSource((bool)newValue);
            }
        );

        private bool _isChecked;

        public bool IsChecked
        {
            get { return (bool)GetValue(IsCheckedProperty); }
            set { SetValue(IsCheckedProperty, value); }
        }

        public CheckedImageButton()
        {
            Clicked += CheckedImageButton_Clicked;
            // Starts on the off icon to match the default false of IsChecked, because the change
            // callback does not fire for the default value.
            Source = "ico_check_off.png";
        }

        private void SetIsCheckedSource(bool value)
        {
            Source = value ? "ico_check_on.png" : "ico_check_off.png";
        }

        private void CheckedImageButton_Clicked(object sender, EventArgs e)
        {
            // The toggle runs on the UI thread; setting IsChecked also fires the callback, so the
            // icon is set twice to the same image.
            Device.BeginInvokeOnMainThread(() =>
            {
                _isChecked = !IsChecked;
                IsChecked = _isChecked;
                Source = _isChecked ? "ico_check_on.png" : "ico_check_off.png";
            });
        }
    }
}
