/*
 * Lets the date picker hold an empty value, since the inherited Date always holds a date.
 * NullableDate and Date are kept in step both ways: the NullableDate setter calls UpdateDate, and
 * OnPropertyChanged copies Date changes back into NullableDate. When NullableDate is null, the
 * picker shows DateProperty's default, and _showingDefaultDate stops that placeholder from being
 * copied back.
 */
using System;
using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
    public class ExtendedDatePicker : DatePicker
    {
        public static readonly BindableProperty NullableDateProperty =
        BindableProperty.Create(
            "NullableDate",
            typeof(DateTime?),
            typeof(ExtendedDatePicker),
            null,
            defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// True only while UpdateDate writes the placeholder date.
        /// </summary>
        private bool _showingDefaultDate;

        public DateTime? NullableDate
        {
            get
            {
                return (DateTime?)GetValue(NullableDateProperty);
            }
            set
            {
                // An unchanged value skips both SetValue and UpdateDate.
                if (value != NullableDate)
                {
                    SetValue(NullableDateProperty, value);

                    UpdateDate();
                }

            }
        }
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            // Makes the shown Date match the value bound from the new context.
            UpdateDate();
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Clear the date when the entry gets focus and we have no value set
            Device.OnPlatform(
                iOS: () =>
                {
                    if (propertyName == IsFocusedProperty.PropertyName)
                    {
                        if (IsFocused)
                        {
                            if (!NullableDate.HasValue)
                            {
                                Date = (DateTime)DateProperty.DefaultValue;
                            }
                        }
                        else
                        {
                            // Revert to displaing date when control loses focus
                            OnPropertyChanged(DateProperty.PropertyName);
                        }
                    }
                });

            // If the user changes the picker date we update our nullable date
            if (propertyName == DateProperty.PropertyName && !_showingDefaultDate)
            {
                // A picked date becomes the nullable value; the setter then writes the same Date
                // again, which raises no further change.
                NullableDate = Date;
            }

            // If the nullable date changes then we update the picker date
            if (propertyName == NullableDateProperty.PropertyName)
            {
                // A null NullableDate leaves Date unchanged here; only UpdateDate writes the
                // placeholder.
                if (NullableDate.HasValue)
                {
                    Date = NullableDate.Value;
                }
            }
        }

        private void UpdateDate()
        {
            if (NullableDate.HasValue)
            {
                this.Date = NullableDate.Value;
            }
            else
            {

                // The flag covers just this assignment, so the Date change it raises is not copied
                // into NullableDate, while later user picks still are.
                _showingDefaultDate = true;
                this.Date = (DateTime)DateProperty.DefaultValue;
                _showingDefaultDate = false;
            }
        }
    }
}
