/*
 * Wraps the medical-records REST calls for folders, files, storage locations and vaccine images.
 * Each method builds its address from URL.Medical and sends it through the injected
 * IServiceHelper. No exception leaves a method: every catch reports it through
 * AppCenterHelper.TrackCrashes and returns null or false, so callers see the same value for a
 * failure as for an empty or rejected result. Success comes from the helper's reply. Puts and
 * deletes must get back exactly "Updated" or "Deleted", and string posts must get any non-empty
 * reply. Uploads and the move call pass the helper's bool through.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;

namespace Fendavo.Mobile.Services.MedicalRecordsServices
{
	public class MedicalRecordService
	{
		/// <summary>
		/// Every HTTP call in this class goes through this helper; the constructor sets it once and
		/// nothing replaces it.
		/// </summary>
		private readonly IServiceHelper _serviceHelper;

		public MedicalRecordService(IServiceHelper serviceHelper)
		{
			_serviceHelper = serviceHelper;
		}
		public async Task<Folders[]> GetMedicalFolders(string CurrentUserId)
		{
			try
			{
				MedicalFoldersModel foldersObject = await _serviceHelper.Get<MedicalFoldersModel>(URL.Medical.GetAllFolders(CurrentUserId));
				// An empty Folders array becomes null, so callers test for null rather than
				// length. A null reply or null Folders array throws here and also ends as null
				// through the catch.
				if (foldersObject.Folders.Length != 0)
					return foldersObject.Folders;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetMedicalFolders");
				return null;
			}
		}

		public async Task<bool> CreateMedicalFolder(CreateMedicalFolderModel folderObject, string CurrentUserId)
		{
			try
			{
				var response = await _serviceHelper.Post(folderObject, URL.Medical.CreateFolder(CurrentUserId));
				// Any non-empty reply body counts as a created folder; the body is not parsed.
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "CreateMedicalFolder");
				return false;
			}
		}

		public async Task<bool> DeleteMediaclFolder( string CurrentUserId, string FolderId)
		{
			try
			{
				var response = await _serviceHelper.Delete(URL.Medical.DeleteFolder(CurrentUserId, FolderId));
				// Only the exact, case-sensitive reply "Deleted" counts as success; any other
				// text, including an empty one, returns false.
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "DeleteMediaclFolder");
				return false;
			}
		}
		public async Task<bool> UpdateMediaclFolderName(UpdateFolderNameModel FolderNameModel, string CurrentUserId, string FolderId)
		{
			try
			{
				var response = await _serviceHelper.Put(FolderNameModel, URL.Medical.UpdateFolderName(CurrentUserId, FolderId));
				// Success needs the exact reply "Updated"; anything else is false.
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "DeleteMediaclFolder");
				return false;
			}
		}
		public async Task<bool> EditUploadedMedicalFileContent(EditMedicalFileModel EditMedicalFileObject, string MedicalFileId)
		{
			try
			{
				var response = await _serviceHelper.Put(EditMedicalFileObject, URL.Medical.EditUploadFileContent(MedicalFileId));
				// Same rule as folder renaming: only "Updated" returns true.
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "EditUploadedMedicalFileContent");
				return false;
			}
		}

		public async Task<bool> DeleteMedicalFile( string MedicalFileId)
		{
			try
			{
				var response = await _serviceHelper.Delete(URL.Medical.DeleteFile(MedicalFileId));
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "DeleteMedicalFile");
				return false;
			}
		}

		public async Task<bool> MoveMedicalFile(MedicalFileMovingModel MedicalMovingFolderModel, string MedicalFileId)
		{
			try
			{
				// The helper's bool is returned as is, with no check on reply text.
				return await _serviceHelper.Patch(MedicalMovingFolderModel, URL.Medical.DeleteFile(MedicalFileId));
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "DeleteMedicalFile");
				return false;
			}
		}

		/// <summary>
		/// The caller builds the MultipartFormDataContent; this method adds nothing to it and only
		/// reports the helper's bool.
		/// </summary>
		public async Task<bool> EditUploadedMedicalFile(MultipartFormDataContent MedicalFile, string FileId)
		{
			try
			{
				var Responce = await _serviceHelper.UpdateFileUpload(MedicalFile, URL.Medical.EditUploadFile(FileId));
				if (Responce)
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "EditUploadedMedicalFile");
				return false;
			}
		}

		public async Task<bool> UploadMedicalFile(MultipartFormDataContent MedicalFile)
		{
			try
			{
				// URL.Medical.UploadFile is a value with no id in it, unlike the other addresses
				// used here.
				var Responce = await _serviceHelper.FileUpload(MedicalFile, URL.Medical.UploadFile);
				if (Responce)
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "UploadMedicalFile");
				return false;
			}
		}

		public async Task<Files[]> GetMedicalFiles(string CurrentUserId, string FolderId)
		{
			try
			{
				// Zero records becomes null, as in GetMedicalFolders. URL.Medical.GetAllFiles
				// takes the folder id first and the user id second, the reverse of this method's
				// parameters.
				MedicalFilesModel RecordModel = await _serviceHelper.Get<MedicalFilesModel>(URL.Medical.GetAllFiles(FolderId, CurrentUserId));
				if (RecordModel.MedicalRecords.Length != 0)
					return RecordModel.MedicalRecords;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetMedicalFiles");
				return null;
			}
		}
		public async Task<Files[]> GetMedicalFilesByName(string CurrentUserId, string Foldername)
		{
			try
			{
				MedicalFilesModel RecordModel = await _serviceHelper.Get<MedicalFilesModel>(URL.Medical.GetAllFilesByFolderName( Foldername, CurrentUserId));
				// Unlike GetMedicalFiles, a null reply is checked before reading MedicalRecords,
				// so it gives null without going through the catch.
				if (RecordModel != null && RecordModel.MedicalRecords.Length != 0)
					return RecordModel.MedicalRecords;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetMedicalFiles");
				return null;
			}
		}

		public async Task<MedicalRecord> GetMedicalRecordById(string id)
		{
			try
			{
				MedicalCaseFileData RecordModel = await _serviceHelper.Get<MedicalCaseFileData>(URL.Medical.GetMedicalRecordById(id));
				// Only the first record of the returned collection is handed back. For example, a
				// reply with three records yields the one at index 0 and drops the other two.
				if (RecordModel != null && RecordModel.medicalRecords != null && RecordModel.medicalRecords.Count>0)
					return RecordModel.medicalRecords[0];
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetMedicalFiles");
				return null;
			}
		}
		public async Task<string> GetFileBySystemTags(string CurrentUserId, string QuestionnaireId)
		{
			try
			{
				MedicalFilesModel RecordModel = await _serviceHelper.Get<MedicalFilesModel>(URL.Medical.GetFileUrlBySystemTags(QuestionnaireId,CurrentUserId));
				// There are three outcomes. If there are records, this returns the first record's
				// FileUri, or null if that record is null. If there are none, it returns
				// string.Empty. If the call throws, the catch returns null. This lets callers tell
				// "no file" apart from a failure.
				if (RecordModel.MedicalRecords.Length != 0)
					return RecordModel.MedicalRecords[0]?.FileUri;
				else
					return string.Empty;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetMedicalFiles");
				return null;
			}
		}

		public async Task<byte[]> DownloadMedicalFile(string MedicalFileId)
		{
			try
			{
				// The non-generic Get overload returns the raw file bytes; the null test passes
				// through the same value either way.
				byte[] FileResponce = await _serviceHelper.Get(URL.Medical.DownloadFile(MedicalFileId));
				if (FileResponce != null)
					return FileResponce;
				else
					return null;
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "DownloadMedicalFile");
				return null;
			}
		}
		public async Task<List<StorageLocationModel>> GetStorageLocations()
		{
			try
			{
				StorageLocation medicinesObject = await _serviceHelper.Get<StorageLocation>(URL.Medical.GetStorageLocation);
				// Only the wrapper is null-checked. StorageLocations is returned as received, so
				// it may itself be null or empty.
				if (medicinesObject != null)
				{
					return medicinesObject.StorageLocations;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetStorageLocations");
				return null;
			}
		}
		public async Task<bool> SetSelectedStorageLocations(PostStorage postStorageObj, string accountId, string Location )
		{
			try
			{
				// The chosen location goes in the URL together with accountId, and postStorageObj
				// is the body. A non-empty reply counts as success.
				var response = await _serviceHelper.Post(postStorageObj, URL.Medical.SelectedStorageLocation(accountId, Location));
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
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "SetSelectedStorageLocations");
				return false;
			}
		}
		public async Task<PostStorage> GetUserStorageLocation(string accountId)
		{
			try
			{
				UserStorageLocation userStorageLocation = await _serviceHelper.Get<UserStorageLocation>(URL.Medical.GetUserStorageLocation(accountId));
				if (userStorageLocation != null)
				{
					// Returns the single PostStorage held in the reply, the same type that
					// SetSelectedStorageLocations sends.
					return userStorageLocation.UserStorageLocations;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "GetStorageLocations");
				return null;
			}
		}
		public async Task<string> UploadVaccineImage(MultipartFormDataContent vaccine)
		{
			try
			{
				// The typed multipart upload returns a VaccinerImageUrl; only its ImageUrl string
				// is handed back to the caller.
				VaccinerImageUrl responses = await _serviceHelper.MultiPartImageUploadVaccine<VaccinerImageUrl>(vaccine, URL.Medical.UploadVaccineImage());
				if (responses != null)
				{
					return responses.ImageUrl;
				}
				else
				{
					return null;
				}
			}
			catch (Exception ex)
			{
				AppCenterHelper.TrackCrashes(ex, "MedicalRecordService", "UploadVaccineImage");
				return null;
			}
		}
	}
}
