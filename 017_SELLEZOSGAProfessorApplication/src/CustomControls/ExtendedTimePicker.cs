using System;


using Xamarin.Forms;

namespace SELLEZO.SGAProfessor.Application.CustomControls
{
	/// <summary>
	/// TimePicker counterpart of ExtendedDatePicker. NullableTime is the bound, two-way value.
	/// </summary>
	public class ExtendedTimePicker : TimePicker
	{
		public static readonly BindableProperty NullableTimeProperty =
			BindableProperty.Create(
				"NullableTime",
				typeof(TimeSpan?),
				typeof(ExtendedTimePicker),
				null,
				defaultBindingMode: BindingMode.TwoWay);

		private bool _clearingTime;

		public TimeSpan? NullableTime
		{
			get
			{
				return (TimeSpan?)GetValue(NullableTimeProperty);
			}
			set
			{
				// Setting only on change breaks the loop Time → NullableTime → Time.
				if (value != NullableTime)
				{
					SetValue(NullableTimeProperty, value);

					UpdateTime();
				}

			}
		}
		protected override void OnBindingContextChanged()
		{
			base.OnBindingContextChanged();

			UpdateTime();
		}

		protected override void OnPropertyChanged(string propertyName = null)
		{
			base.OnPropertyChanged(propertyName);

			// Clear the time when the entry gets focus and we have no value set
			Device.OnPlatform(
				iOS: () =>
				{
					if (propertyName == IsFocusedProperty.PropertyName)
					{
						if (IsFocused)
						{
							if (!NullableTime.HasValue)
							{
								// On iOS, focusing an empty picker starts at the TimeProperty
								// default.
								Time = (TimeSpan)TimeProperty.DefaultValue;
							}
						}
						else
						{
							// Revert to displaing time when control loses focus
							OnPropertyChanged(TimeProperty.PropertyName);
						}
					}
				});

			// If the user changes the picker date we update our nullable date
			if (propertyName == TimeProperty.PropertyName && !_clearingTime)
			{
				NullableTime = Time;
			}

			// If the nullable date changes then we update the picker date
			if (propertyName == NullableTimeProperty.PropertyName)
			{
				if (NullableTime.HasValue)
				{
					Time = NullableTime.Value;
				}
			}
		}

		private void UpdateTime()
		{
			if (NullableTime.HasValue)
			{
				this.Time = NullableTime.Value;
			}
			else
			{

				// When there is no value, the picker shows the TimeProperty default.
				_clearingTime = true;
				this.Time = (TimeSpan)TimeProperty.DefaultValue;
				_clearingTime = false;
			}
		}
	}
}
