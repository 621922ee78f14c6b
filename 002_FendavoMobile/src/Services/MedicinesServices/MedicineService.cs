/*
 * Wraps the medicine REST calls: listing and tag-filtered queries, single-medicine reads, intake
 * history, create, update and delete. It also covers the vital-sign medicine lookups and the
 * medicine name list. Each method builds its address from URL.Medicines and calls the injected
 * IServiceHelper. Any exception becomes an AppCenterHelper.TrackCrashes report followed by null or
 * false. Methods that return collections give null rather than an empty one. String writes succeed
 * only on the replies "Updated" or "Deleted", or, for posts, on any non-empty reply; the typed
 * posts return the reply object or null.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.MedicinesServices
{
	public class MedicineService
	{
		private readonly IServiceHelper _serviceHelper;

		public MedicineService(IServiceHelper serviceHelper)
		{
			_serviceHelper = serviceHelper;
		}

		/// <summary>
		/// mode is passed straight into the URL builder. A null reply and an empty Medicines array
		/// both yield null, and a null Medicines array throws and ends as null through the catch.
		/// </summary>
		public async Task<Medicine[]> GetMedicinesByAccountId(string CurrentUserId,int mode)
		{
			try
			{
				MedicinesModel medicinesObject = await _serviceHelper.Get<MedicinesModel>(URL.Medicines.GetMedicinesByCurrentUserId(CurrentUserId,mode));
				if (medicinesObject != null)
				{
					if (medicinesObject.Medicines.Length != 0)
						return medicinesObject.Medicines;
					else
						return null;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetMedicinesByAccountId");
				return null;
			}
		}

		public async Task<Medicine[]> GetMedicinesByTags(string CurrentUserId, string Category, string TreatmentId, string StageId)
		{
			try
			{
				MedicinesModel medicinesObject = await _serviceHelper.Get<MedicinesModel>(URL.Medicines.GetMedicinesTags(CurrentUserId, Category, TreatmentId, StageId));

				// The reply is not null-checked here, so a null reply throws and the catch turns
				// it into null, the same result as zero medicines.
				if (medicinesObject.Medicines.Length != 0)
					return medicinesObject.Medicines;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetMedicinesByTags");
				return null;
			}
		}

		public async Task<Medicine> GetMedicineByAccountIdAndMedicineId(string CurrentUserId, string MedicineId)
		{
			try
			{
				// The reply is the Medicine itself, not a wrapper; the null test returns the same
				// value on either branch.
				var medicinesModel = await _serviceHelper.Get<Medicine>(URL.Medicines.GetMedicineByCurrentUserIdAndMedicineId(CurrentUserId, MedicineId));
				if (medicinesModel != null)
					return medicinesModel;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetMedicineByAccountIdAndMedicineId");
				return null;
			}
		}
		public async Task<Intake[]> GetMedicineIntaksByAccountIdAndMedicineId(string CurrentUserId, string MedicineId)
		{
			try
			{
				var medicineIntakeModel = await _serviceHelper.Get<MedicineIntakeModel>(URL.Medicines.GetTakesOFMedicineByCurrentUserIdAndMedicineId(CurrentUserId, MedicineId));
				// Intakes come from a MedicineIntakeModel wrapper, and zero intakes becomes null.
				if (medicineIntakeModel.Intakes.Length != 0)
					return medicineIntakeModel.Intakes;

				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetMedicineByAccountIdAndMedicineId");
				return null;
			}
		}

		public async Task<bool> CreateMedicineByAccountId(Medicine MedicineObject, string CurrentUserId)
		{
			try
			{
				var response = await _serviceHelper.Post(MedicineObject, URL.Medicines.CreateMedicineByCurrentUserId(CurrentUserId));
				// A non-empty reply body means success; it is not parsed into a Medicine.
				if (!string.IsNullOrEmpty(response))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "CreateMedicineByAccountId");
				return false;
			}
		}
		public async Task<Medicine> CreateMedicineMultipartByAccountId(Medicine MedicineObject, string CurrentUserId)
		{
			try
			{
				// Posts to the same address as CreateMedicineByAccountId, but the typed Post
				// returns the reply as a Medicine, which is handed back as is or as null.
				var responses = await _serviceHelper.Post<Medicine, Medicine>(MedicineObject, URL.Medicines.CreateMedicineByCurrentUserId(CurrentUserId));
				if (responses != null)
				{
					return responses;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "CreateMedicineByAccountId");
				return null;
			}
		}
		public async Task<bool> AddTakesOfMedicineByAccountIdAndMedicineId(Intake MedicineTakesObject, string CurrentUserId, string MedicineId)
		{
			try
			{
				var response = await _serviceHelper.Post(MedicineTakesObject, URL.Medicines.AddTakeOFMedicineByCurrentUserIdAndMedicineId(CurrentUserId, MedicineId));
				// The intake is posted under the medicine given by MedicineId, and any non-empty
				// reply counts as recorded.
				if (!string.IsNullOrEmpty(response))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "AddTakesOfMedicineByAccountIdAndMedicineId");
				return false;
			}
		}

		public async Task<bool> UpdateMedicineByAccountIdAndMedicineId(Medicine MedicineObject, string CurrentUserId, string MedicineId)
		{
			try
			{
				var response = await _serviceHelper.Put(MedicineObject, URL.Medicines.EditMedicineByCurrentUserIdAndMedicineId(CurrentUserId, MedicineId));
				// Only the exact reply "Updated" counts as success.
				if (response == "Updated")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "UpdateMedicineByAccountIdAndMedicineId");
				return false;
			}
		}

		public async Task<bool> DeleteMedicineByAccountIdAndMedicineId(string CurrentUserId, string MedicineId)
		{
			try
			{
				var response = await _serviceHelper.Delete(URL.Medicines.DeleteMedicineByCurrentUserIdAndMedicineId(CurrentUserId, MedicineId));
				// Only the exact reply "Deleted" counts as success.
				if (response == "Deleted")
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "DeleteMedicineByAccountIdAndMedicineId");
				return false;
			}
		}

		public async Task<MedicineData> CreateVitalSignsMedicineLookups(AddMedicineModel MedicineObject, string CurrentUserId)
		{
			try
			{
				// Typed post: the AddMedicineModel body goes out and a MedicineData reply comes
				// back, or null.
				var responses = await _serviceHelper.Post<AddMedicineModel, MedicineData>(MedicineObject, URL.Medicines.CreateVitalSignsMedicineLookups(CurrentUserId));
				if (responses != null)
				{
					return responses;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "CreateVitalSignsMedicineLookups");
				return null;
			}
		}
		public async Task<List<MedicineLookup>> GetVitalSignsMedicineLookups(string CurrentUserId, string vitalSignCode)
		{
			try
			{
				MedicineLookupList medicineLookupList = await _serviceHelper.Get<MedicineLookupList>(URL.Medicines.GetVitalSignsMedicineLookups(CurrentUserId, vitalSignCode));
				// A non-null wrapper with a null medicineLookups list throws on Count and ends as
				// null through the catch, like an empty list.
				if (medicineLookupList != null && medicineLookupList.medicineLookups.Count > 0)
				{
					return medicineLookupList.medicineLookups;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetVitalSignsMedicineLookups");
				return null;
			}
		}

		public async Task<List<MedicineLookupName>> GetMedicineList()
		{
			try
			{
				MedicineList medicines = await _serviceHelper.Get<MedicineList>(URL.Medicines.GetMedicineList());
				// Same rule as the lookups: a null wrapper, a null list or an empty list all end
				// as null.
				if (medicines != null && medicines.MedicineLookupName.Count > 0)
				{
					return medicines.MedicineLookupName;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicineService", "GetMedicineList");
				return null;
			}
		}
	}
}
