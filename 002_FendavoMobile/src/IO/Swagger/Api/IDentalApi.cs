using RestSharp;
using System;
using System.Threading.Tasks;
using IO.Swagger.Api;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface IDentalApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Add dental record
        /// </summary>
        /// <remarks>
        /// Add dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse</returns>
        FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse AddDentalRecord(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null);

        /// <summary>
        /// Add dental record
        /// </summary>
        /// <remarks>
        /// Add dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse> AddDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null);
        /// <summary>
        /// Add record 
        /// </summary>
        /// <remarks>
        /// Add new dental record to existing case.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse</returns>
        FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse AddDentalRecordNew(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);

        /// <summary>
        /// Add record 
        /// </summary>
        /// <remarks>
        /// Add new dental record to existing case.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse> AddDentalRecordNewWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);
        /// <summary>
        /// Check dental case
        /// </summary>
        /// <remarks>
        /// Check dental case is exist.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse</returns>
        FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse CheckDentalCase(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null);

        /// <summary>
        /// Check dental case
        /// </summary>
        /// <remarks>
        /// Check dental case is exist.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse> CheckDentalCaseWithHttpInfo(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null);
        /// <summary>
        /// Check file exists detail!
        /// </summary>
        /// <remarks>
        /// Check file exists detail.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="fileUri"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalFileExistsResponse</returns>
        FendavoMobApiServicesFeaturesDentalFileExistsResponse CheckIfDentalRecordFileExists(string aPId = null, string fileUri = null);

        /// <summary>
        /// Check file exists detail!
        /// </summary>
        /// <remarks>
        /// Check file exists detail.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="fileUri"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalFileExistsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalFileExistsResponse> CheckIfDentalRecordFileExistsWithHttpInfo(string aPId = null, string fileUri = null);
        /// <summary>
        /// Delete dental record
        /// </summary>
        /// <remarks>
        /// Delete dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse</returns>
        FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse DeleteDentalRecord(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null);

        /// <summary>
        /// Delete dental record
        /// </summary>
        /// <remarks>
        /// Delete dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse> DeleteDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null);
        /// <summary>
        /// Edit dental record!
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse</returns>
        FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse EditDentalRecord(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null);

        /// <summary>
        /// Edit dental record!
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse> EditDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null);
        /// <summary>
        /// Edit dental record 
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseRecordId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse</returns>
        FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse EditDentalRecordWithFile(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);

        /// <summary>
        /// Edit dental record 
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseRecordId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse> EditDentalRecordWithFileWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);
        /// <summary>
        /// Get all Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get all Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>FendavoMobApiServicesFeaturesDentalDentalParametersListResponse</returns>
        FendavoMobApiServicesFeaturesDentalDentalParametersListResponse GetAllDentalParameters(string aPId);

        /// <summary>
        /// Get all Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get all Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalDentalParametersListResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse> GetAllDentalParametersWithHttpInfo(string aPId);
        /// <summary>
        /// Get Dental notes
        /// </summary>
        /// <remarks>
        /// Get Dental notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse</returns>
        FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse GetDentalNotes(string aPId);

        /// <summary>
        /// Get Dental notes
        /// </summary>
        /// <remarks>
        /// Get Dental notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse> GetDentalNotesWithHttpInfo(string aPId);
        /// <summary>
        /// Get Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse</returns>
        FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse GetDentalParameters(string aPId);

        /// <summary>
        /// Get Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse> GetDentalParametersWithHttpInfo(string aPId);
        /// <summary>
        /// Get dental record details!
        /// </summary>
        /// <remarks>
        /// Get dental record details.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalRecordId"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse</returns>
        FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse GetDentalRecordDetails(string aPId = null, Guid? dentalRecordId = null);

        /// <summary>
        /// Get dental record details!
        /// </summary>
        /// <remarks>
        /// Get dental record details.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalRecordId"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse> GetDentalRecordDetailsWithHttpInfo(string aPId = null, Guid? dentalRecordId = null);
        /// <summary>
        /// Get dental records
        /// </summary>
        /// <remarks>
        /// Get dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalCaseId"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse</returns>
        FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse GetDentalRecords(string aPId = null, Guid? dentalCaseId = null);

        /// <summary>
        /// Get dental records
        /// </summary>
        /// <remarks>
        /// Get dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalCaseId"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse> GetDentalRecordsWithHttpInfo(string aPId = null, Guid? dentalCaseId = null);
        /// <summary>
        /// Save dental parameter
        /// </summary>
        /// <remarks>
        /// Save dental parameter.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse</returns>
        FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse SaveDentalParameters(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null);

        /// <summary>
        /// Save dental parameter
        /// </summary>
        /// <remarks>
        /// Save dental parameter.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse> SaveDentalParametersWithHttpInfo(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Add dental record
        /// </summary>
        /// <remarks>
        /// Add dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse> AddDentalRecordAsync(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null);

        /// <summary>
        /// Add dental record
        /// </summary>
        /// <remarks>
        /// Add dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse>> AddDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null);
        /// <summary>
        /// Add record 
        /// </summary>
        /// <remarks>
        /// Add new dental record to existing case.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse> AddDentalRecordNewAsync(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);

        /// <summary>
        /// Add record 
        /// </summary>
        /// <remarks>
        /// Add new dental record to existing case.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse>> AddDentalRecordNewAsyncWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);
        /// <summary>
        /// Check dental case
        /// </summary>
        /// <remarks>
        /// Check dental case is exist.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse> CheckDentalCaseAsync(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null);

        /// <summary>
        /// Check dental case
        /// </summary>
        /// <remarks>
        /// Check dental case is exist.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse>> CheckDentalCaseAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null);
        /// <summary>
        /// Check file exists detail!
        /// </summary>
        /// <remarks>
        /// Check file exists detail.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="fileUri"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalFileExistsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalFileExistsResponse> CheckIfDentalRecordFileExistsAsync(string aPId = null, string fileUri = null);

        /// <summary>
        /// Check file exists detail!
        /// </summary>
        /// <remarks>
        /// Check file exists detail.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="fileUri"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalFileExistsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalFileExistsResponse>> CheckIfDentalRecordFileExistsAsyncWithHttpInfo(string aPId = null, string fileUri = null);
        /// <summary>
        /// Delete dental record
        /// </summary>
        /// <remarks>
        /// Delete dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse> DeleteDentalRecordAsync(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null);

        /// <summary>
        /// Delete dental record
        /// </summary>
        /// <remarks>
        /// Delete dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse>> DeleteDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null);
        /// <summary>
        /// Edit dental record!
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse> EditDentalRecordAsync(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null);

        /// <summary>
        /// Edit dental record!
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse>> EditDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null);
        /// <summary>
        /// Edit dental record 
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseRecordId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse> EditDentalRecordWithFileAsync(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);

        /// <summary>
        /// Edit dental record 
        /// </summary>
        /// <remarks>
        /// Edit dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="formFile"> (optional)</param>
        /// <param name="aPId"> (optional)</param>
        /// <param name="medicalCaseRecordId"> (optional)</param>
        /// <param name="fileName"> (optional)</param>
        /// <param name="displayName"> (optional)</param>
        /// <param name="fileExtension"> (optional)</param>
        /// <param name="note"> (optional)</param>
        /// <param name="dateOfRecord"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse>> EditDentalRecordWithFileAsyncWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null);
        /// <summary>
        /// Get all Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get all Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalDentalParametersListResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse> GetAllDentalParametersAsync(string aPId);

        /// <summary>
        /// Get all Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get all Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalDentalParametersListResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse>> GetAllDentalParametersAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Get Dental notes
        /// </summary>
        /// <remarks>
        /// Get Dental notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse> GetDentalNotesAsync(string aPId);

        /// <summary>
        /// Get Dental notes
        /// </summary>
        /// <remarks>
        /// Get Dental notes.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse>> GetDentalNotesAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Get Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse> GetDentalParametersAsync(string aPId);

        /// <summary>
        /// Get Dental parameters!
        /// </summary>
        /// <remarks>
        /// Get Dental parameters.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"></param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse>> GetDentalParametersAsyncWithHttpInfo(string aPId);
        /// <summary>
        /// Get dental record details!
        /// </summary>
        /// <remarks>
        /// Get dental record details.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalRecordId"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse> GetDentalRecordDetailsAsync(string aPId = null, Guid? dentalRecordId = null);

        /// <summary>
        /// Get dental record details!
        /// </summary>
        /// <remarks>
        /// Get dental record details.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalRecordId"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse>> GetDentalRecordDetailsAsyncWithHttpInfo(string aPId = null, Guid? dentalRecordId = null);
        /// <summary>
        /// Get dental records
        /// </summary>
        /// <remarks>
        /// Get dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalCaseId"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse> GetDentalRecordsAsync(string aPId = null, Guid? dentalCaseId = null);

        /// <summary>
        /// Get dental records
        /// </summary>
        /// <remarks>
        /// Get dental record.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="aPId"> (optional)</param>
        /// <param name="dentalCaseId"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse>> GetDentalRecordsAsyncWithHttpInfo(string aPId = null, Guid? dentalCaseId = null);
        /// <summary>
        /// Save dental parameter
        /// </summary>
        /// <remarks>
        /// Save dental parameter.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse> SaveDentalParametersAsync(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null);

        /// <summary>
        /// Save dental parameter
        /// </summary>
        /// <remarks>
        /// Save dental parameter.
        /// </remarks>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="request"> (optional)</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse>> SaveDentalParametersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null);
        #endregion Asynchronous Operations
    }
}
