/*
 * Holds one charted health reading, plus the edit and reference commands a chart point exposes, as
 * bindable properties. Each setter returns early when the incoming value equals the stored one,
 * then calls Prism's SetProperty, which stores it and raises PropertyChanged.
 */
using Microsoft.Maui.Controls;
using System;
using System.Windows.Input;
using System.ComponentModel;
using Prism.Mvvm;

namespace Fendavo.Mobile.Views.MedicalRecords
{
	public class ChartPointViewModel : BindableBase, INotifyPropertyChanged
	{
		private Guid id;
		public Guid Id
		{
			get => id;
			set
			{
				if (this.id == value) return;
				SetProperty(ref this.id, value);
			}
		}

		/// <summary>
		/// Lifted comparison: null equals null, but null and 0 differ, so switching between them
		/// notifies.
		/// </summary>
		private int? groupNumber;
		public int? GroupNumber
		{
			get => groupNumber;
			set
			{
				if (this.groupNumber == value) return;
				SetProperty(ref this.groupNumber, value);
			}
		}

		private Guid recordNumber;
		public Guid RecordNumber
		{
			get => recordNumber;
			set
			{
				if (this.recordNumber == value) return;
				SetProperty(ref this.recordNumber, value);
			}
		}

		private Guid healthParameterReadingId;
		public Guid HealthParameterReadingId {
			get => healthParameterReadingId;
			set
			{
				if (this.healthParameterReadingId == value) return;
				SetProperty(ref this.healthParameterReadingId, value);
			}
		}

		private double value;
		public double Value
		{
			// The field shares its name with the setter's implicit parameter, so this. is needed
			// to reach it; a bare value would compare the parameter with itself.
			get => this.value;
			set
			{
				// For NaN this test fails, but SetProperty's default comparer treats NaN as equal
				// to NaN, so no notification is raised.
				if (this.value == value) return;
				SetProperty(ref this.value, value);
			}
		}

		private string unitOfMeasurement;
		public string UnitOfMeasurement
		{
			get => unitOfMeasurement;
			set
			{
				if (this.unitOfMeasurement == value) return;
				SetProperty(ref this.unitOfMeasurement, value);
			}
		}

		private double age;
		public double Age
		{
			get => age;
			set
			{
				if (this.age == value) return;
				SetProperty(ref this.age, value);
			}
		}

		private string healthParameterName;
		public string HealthParameterName
		{
			get => healthParameterName;
			set
			{
				if (this.healthParameterName == value) return;
				SetProperty(ref this.healthParameterName, value);
			}
		}

		private DateTime dateOfRecord;
		public DateTime DateOfRecord
		{
			get => dateOfRecord;
			set
			{
				// DateTime equality compares ticks only, so a value differing only in Kind is
				// skipped.
				if (this.dateOfRecord == value) return;
				SetProperty(ref this.dateOfRecord, value);
			}
		}

		private ICommand editCommand;
		public ICommand EditCommand
		{
			get => editCommand;
			set
			{
				// Interface references compare by identity, so only a different command instance
				// notifies.
				if (this.editCommand == value) return;
				SetProperty(ref this.editCommand, value);
			}
		}

		private ICommand referenceCommand;
		public ICommand ReferenceCommand
		{
			get => referenceCommand;
			set
			{
				if (this.referenceCommand == value) return;
				SetProperty(ref this.referenceCommand, value);
			}
		}
	}
}
