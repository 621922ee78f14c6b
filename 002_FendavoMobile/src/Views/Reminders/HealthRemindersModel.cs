/*
 * A bindable model that holds one health reminder's fields for a view. Each setter compares the
 * new value with the stored one and returns early when they are equal, so Prism's
 * OnPropertyChanged is raised only on a real change. The setters share no state beyond their own
 * fields and can be called in any order.
 */
using Fendavo.Mobile.Services.RemindersServices;
using Prism.Mvvm;
using System;

namespace Fendavo.Mobile.Views.Reminders
{
    public class HealthRemindersModel : BindableBase
    {
        private Guid id;

		public Guid Id
		{
			get { return id; }
			set
			{
				if (id == value)
					return;
				
				id = value;
				OnPropertyChanged(nameof(Id));
			}
		}


		private string title;

		public string Title
		{
			get { return title; }
			set
			{
				// Ordinal comparison means a change in letter case alone still raises a
				// notification, and two nulls count as equal.
				if (string.Equals(title, value, StringComparison.Ordinal))
					return;

				title = value;
				OnPropertyChanged(nameof(Title));
			}
		}

		private DateTime startDate;

		public DateTime StartDate
		{
			get { return startDate; }
			set
			{
				// DateTime equality compares ticks only, so a value that differs only in Kind
				// raises no notification.
				if (DateTime.Equals(startDate, value))
					return;

				startDate = value;
				OnPropertyChanged(nameof(StartDate));
			}
		}

		private DateTime? endDate;

		public DateTime? EndDate
		{
			get { return endDate; }
			set
			{
				// Both values are boxed here, so null to null is equal and null to a date counts
				// as a change.
				if (DateTime.Equals(endDate, value))
					return;

				endDate = value;
				OnPropertyChanged(nameof(EndDate));
			}
		}

		private DateTime? nextNotificationDate;

		public DateTime? NextNotificationDate
		{
			get { return nextNotificationDate; }
			set
			{
				if (DateTime.Equals(nextNotificationDate, value))
					return;

				nextNotificationDate = value;
				OnPropertyChanged(nameof(NextNotificationDate));
			}
		}

		private DateTime? archivedAt;

		public DateTime? ArchivedAt
		{
			get { return archivedAt; }
			set
			{
				if (DateTime.Equals(archivedAt, value))
					return;

				archivedAt = value;
				OnPropertyChanged(nameof(ArchivedAt));
			}
		}

		private string frequencyNumber;

		public string FrequencyNumber
		{
			get { return frequencyNumber; }
			set
			{
				if (string.Equals(frequencyNumber, value, StringComparison.Ordinal))
					return;

				frequencyNumber = value;
				OnPropertyChanged(nameof(FrequencyNumber));
			}
		}

		private string note;

		public string Note
		{
			get { return note; }
			set
			{
				if (string.Equals(note, value, StringComparison.Ordinal))
					return;

				note = value;
				OnPropertyChanged(nameof(Note));
			}
		}

		private string frequencyUnit;

		public string FrequencyUnit
		{
			get { return frequencyUnit; }
			set
			{
				if (string.Equals(frequencyUnit, value, StringComparison.Ordinal))
					return;

				frequencyUnit = value;
				OnPropertyChanged(nameof(FrequencyUnit));
			}
		}

		RepeatFrequencyNew repeatFrequency;
		public RepeatFrequencyNew RepeatFrequency
		{
			get { return repeatFrequency; }
			set
			{
				// Equality depends on this type's own Equals.
				if (object.Equals(repeatFrequency, value))
					return;

				repeatFrequency = value;
				OnPropertyChanged(nameof(RepeatFrequency));
			}
		}

		ReminderTimesLocal[] reminderTimes;
		public ReminderTimesLocal[] ReminderTimes
		{
			get { return reminderTimes; }
			set
			{
				// Arrays compare by reference, so a new array with the same items still notifies,
				// while editing items inside the current array raises nothing.
				if (object.Equals(reminderTimes, value))
					return;

				reminderTimes = value;
				OnPropertyChanged(nameof(ReminderTimes));
			}
		}

		bool onceVisibilty;
		public bool OnceVisibilty
		{
			get { return onceVisibilty; }
			set
			{
				if (onceVisibilty == value)
					return;
				
				onceVisibilty = value;
				OnPropertyChanged(nameof(OnceVisibilty));
			}
		}


	}
}
