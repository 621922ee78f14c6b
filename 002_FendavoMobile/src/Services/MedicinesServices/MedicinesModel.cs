/*
 * JSON contracts for the medicine endpoints, read and written with Newtonsoft.Json. The medicine,
 * tag and intake types map camelCase JSON keys to PascalCase properties through JsonProperty. The
 * lookup types use lowercase property names that serve as the keys themselves.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.MedicinesServices
{
	public class MedicinesModel
	{
		[JsonProperty("medicines")]
		public Medicine[] Medicines { get; set; }
	}

	/// <summary>
	/// This one type serves both as the reply for list and single-medicine reads and as the body
	/// for create and update. The nullable dates, frequency and dosage stay null when their keys
	/// are absent, while IsArchived is false when absent.
	/// </summary>
	public class Medicine
	{
		[JsonProperty("id")]
		public Guid Id { get; set; }

		[JsonProperty("accountId")]
		public Guid AccountId { get; set; }


		[JsonProperty("name")]
		public string Name { get; set; }


		[JsonProperty("image")]
		public string Image { get; set; }

		[JsonProperty("imageUri")]
		public string ImageUri { get; set; }

		[JsonProperty("imageContent")]
		public string ImageContent { get; set; }

		[JsonProperty("startDate")]
		public DateTime? StartDate { get; set; }

		[JsonProperty("endDate")]
		public DateTime? EndDate { get; set; }

		[JsonProperty("medicineFrequency")]
		public long? MedicineFrequency { get; set; }

		[JsonProperty("dosage")]
		public long? Dosage { get; set; }

		[JsonProperty("unitOfMeasurement")]
		public string UnitOfMeasurement { get; set; }

		[JsonProperty("tags")]
		public Tag[] Tags { get; set; }

		[JsonProperty("isArchived")]
		public Boolean IsArchived { get; set; }
	}

	public class Tag
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("value")]
		public string Value { get; set; }
	}

	public class MedicineIntakeModel
	{
		[JsonProperty("intakes")]
		public Intake[] Intakes { get; set; }
	}

	/// <summary>
	/// Date is a DateTimeOffset, so the offset carried in the JSON is kept with the value.
	/// </summary>
	public class Intake
	{
		[JsonProperty("date")]
		public DateTimeOffset Date { get; set; }

		[JsonProperty("taken")]
		public bool Taken { get; set; }
	}
	public class MedicineLookup
	{
		public string id { get; set; }
		public string description { get; set; }
		public string name { get; set; }
	}
	public class MedicineLookupList
	{
		public string accountId { get; set; }
		public string vitalSignCode { get; set; }
		public List<MedicineLookup> medicineLookups { get; set; }
	}
	/// <summary>
	/// This is the body sent by CreateVitalSignsMedicineLookups. MedicineData is the reply, which
	/// adds id and accountId to the same three fields.
	/// </summary>
	public class AddMedicineModel
	{
		public string vitalSignCode { get; set; }
		public string description { get; set; }
		public string name { get; set; }
	}
	public class MedicineData
	{
		public string id { get; set; }
		public string accountId { get; set; }
		public string vitalSignCode { get; set; }
		public string description { get; set; }
		public string name { get; set; }
	}

	public class MedicineLookupName
	{
		public string name { get; set; }
	}
	/// <summary>
	/// The JSON key for this list is the property name itself, since no JsonProperty attribute
	/// renames it.
	/// </summary>
	public class MedicineList
	{
		public List<MedicineLookupName> MedicineLookupName { get; set; }
	}
}
