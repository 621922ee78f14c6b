using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;
using RestSharp;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public partial class DentalApi : ApiAccessor, IDentalApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DentalApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public DentalApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DentalApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public DentalApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// This returns only Data. Use the WithHttpInfo form when the caller needs the rest of the
        /// ApiResponse.
        /// </summary>
        public FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse AddDentalRecord(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null) => AddDentalRecordWithHttpInfo(request).Data;
        /// <summary>
        /// This blocks the calling thread on the async call with GetAwaiter().GetResult(), so a
        /// failure surfaces as the original exception rather than an AggregateException. Called
        /// from a UI thread, it freezes that thread for the whole round trip.
        /// </summary>
        public ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse> AddDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null) => AddDentalRecordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        /// <summary>
        /// ConfigureAwait(false) lets the step that reads Data run without returning to the
        /// caller's synchronization context. Only Data comes back; everything else the ApiResponse
        /// carries is dropped.
        /// </summary>
        public async Task<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse> AddDentalRecordAsync(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null) => (await AddDentalRecordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Every Dental endpoint funnels through this shape. Only the async WithHttpInfo form calls
        /// CallAsync, and the other three wrap it, so changing the verb, path or argument form here
        /// changes all four. The request object goes as the body, and a null request is passed on
        /// unchanged.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse>> AddDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalAddDentalRecordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesDentalAddDentalRecordResponse>(Method.Post, "api/Dental/AddDentalRecord", body: request);

        /// <summary>
        /// A new record is tied to a case through medicalCaseId. EditDentalRecordWithFile instead
        /// names a record through medicalCaseRecordId, and the two ids are not interchangeable.
        /// </summary>
        public FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse AddDentalRecordNew(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => AddDentalRecordNewWithHttpInfo(formFile, aPId, medicalCaseId, fileName, displayName, fileExtension, note, dateOfRecord).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse> AddDentalRecordNewWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => AddDentalRecordNewAsyncWithHttpInfo(formFile, aPId, medicalCaseId, fileName, displayName, fileExtension, note, dateOfRecord).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse> AddDentalRecordNewAsync(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => (await AddDentalRecordNewAsyncWithHttpInfo(formFile, aPId, medicalCaseId, fileName, displayName, fileExtension, note, dateOfRecord).ConfigureAwait(false)).Data;
        /// <summary>
        /// The stream travels as file, and the other fields go in the anonymous object. That object
        /// takes its member names from these parameter names, so renaming a parameter renames the
        /// field handed to CallAsync. Nothing in this class rewinds or disposes formFile, so the
        /// caller keeps ownership of it.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse>> AddDentalRecordNewAsyncWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => CallAsync<FendavoMobApiServicesFeaturesDentalAddDentalRecordNewResponse>(Method.Post, "api/Dental/AddDentalRecordNew", new { aPId, medicalCaseId, fileName, displayName, fileExtension, note, dateOfRecord }, file: formFile);

        public FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse CheckDentalCase(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null) => CheckDentalCaseWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse> CheckDentalCaseWithHttpInfo(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null) => CheckDentalCaseAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse> CheckDentalCaseAsync(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null) => (await CheckDentalCaseAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// This is a POST with the request as the body, even though its name reads like a query.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse>> CheckDentalCaseAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalCheckDentalCaseRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesDentalCheckDentalCaseResponse>(Method.Post, "api/Dental/CheckDentalCase", body: request);

        public FendavoMobApiServicesFeaturesDentalFileExistsResponse CheckIfDentalRecordFileExists(string aPId = null, string fileUri = null) => CheckIfDentalRecordFileExistsWithHttpInfo(aPId, fileUri).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalFileExistsResponse> CheckIfDentalRecordFileExistsWithHttpInfo(string aPId = null, string fileUri = null) => CheckIfDentalRecordFileExistsAsyncWithHttpInfo(aPId, fileUri).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalFileExistsResponse> CheckIfDentalRecordFileExistsAsync(string aPId = null, string fileUri = null) => (await CheckIfDentalRecordFileExistsAsyncWithHttpInfo(aPId, fileUri).ConfigureAwait(false)).Data;
        /// <summary>
        /// This is a GET, so aPId and fileUri go in the anonymous object rather than a body. Both
        /// default to null, so either may be omitted by the caller.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalFileExistsResponse>> CheckIfDentalRecordFileExistsAsyncWithHttpInfo(string aPId = null, string fileUri = null) => CallAsync<FendavoMobApiServicesFeaturesDentalFileExistsResponse>(Method.Get, "api/Dental/CheckIfDentalRecordFileExists", new { aPId, fileUri });

        public FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse DeleteDentalRecord(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null) => DeleteDentalRecordWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse> DeleteDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null) => DeleteDentalRecordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse> DeleteDentalRecordAsync(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null) => (await DeleteDentalRecordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Deletion goes over POST with a request body, not over the DELETE verb.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse>> DeleteDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalDeleteDentalRecordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesDentalDeleteDentalRecordResponse>(Method.Post, "api/Dental/DeleteDentalRecord", body: request);

        public FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse EditDentalRecord(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null) => EditDentalRecordWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse> EditDentalRecordWithHttpInfo(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null) => EditDentalRecordAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse> EditDentalRecordAsync(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null) => (await EditDentalRecordAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Editing without a file posts a request body. EditDentalRecordWithFile is the form that
        /// sends fields alongside a stream.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse>> EditDentalRecordAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalEditDentalRecordRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesDentalEditDentalRecordResponse>(Method.Post, "api/Dental/EditDentalRecord", body: request);

        public FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse EditDentalRecordWithFile(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => EditDentalRecordWithFileWithHttpInfo(formFile, aPId, medicalCaseRecordId, fileName, displayName, fileExtension, note, dateOfRecord).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse> EditDentalRecordWithFileWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => EditDentalRecordWithFileAsyncWithHttpInfo(formFile, aPId, medicalCaseRecordId, fileName, displayName, fileExtension, note, dateOfRecord).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse> EditDentalRecordWithFileAsync(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => (await EditDentalRecordWithFileAsyncWithHttpInfo(formFile, aPId, medicalCaseRecordId, fileName, displayName, fileExtension, note, dateOfRecord).ConfigureAwait(false)).Data;
        /// <summary>
        /// This has the same shape as AddDentalRecordNew, but the anonymous object carries
        /// medicalCaseRecordId instead of medicalCaseId. The two uploads therefore send differently
        /// named id fields even though their other fields match.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse>> EditDentalRecordWithFileAsyncWithHttpInfo(System.IO.Stream formFile = null, string aPId = null, Guid? medicalCaseRecordId = null, string fileName = null, string displayName = null, string fileExtension = null, string note = null, DateTime? dateOfRecord = null) => CallAsync<FendavoMobApiServicesFeaturesDentalEditDentalRecordWithFileResponse>(Method.Post, "api/Dental/EditDentalRecordWithFile", new { aPId, medicalCaseRecordId, fileName, displayName, fileExtension, note, dateOfRecord }, file: formFile);

        /// <summary>
        /// Unlike the other aPId methods, the parameter, notes and all-parameters reads give aPId
        /// no default, so callers must pass it explicitly. The string type still admits null.
        /// </summary>
        public FendavoMobApiServicesFeaturesDentalDentalParametersListResponse GetAllDentalParameters(string aPId) => GetAllDentalParametersWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse> GetAllDentalParametersWithHttpInfo(string aPId) => GetAllDentalParametersAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse> GetAllDentalParametersAsync(string aPId) => (await GetAllDentalParametersAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse>> GetAllDentalParametersAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesDentalDentalParametersListResponse>(Method.Get, "api/Dental/GetAllDentalParameters", new { aPId });

        /// <summary>
        /// This is a GET with aPId as its only argument, carried in the anonymous object.
        /// </summary>
        public FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse GetDentalNotes(string aPId) => GetDentalNotesWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse> GetDentalNotesWithHttpInfo(string aPId) => GetDentalNotesAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse> GetDentalNotesAsync(string aPId) => (await GetDentalNotesAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse>> GetDentalNotesAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesDentalGetDentalNotesResponse>(Method.Get, "api/Dental/GetDentalNotes", new { aPId });

        public FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse GetDentalParameters(string aPId) => GetDentalParametersWithHttpInfo(aPId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse> GetDentalParametersWithHttpInfo(string aPId) => GetDentalParametersAsyncWithHttpInfo(aPId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse> GetDentalParametersAsync(string aPId) => (await GetDentalParametersAsyncWithHttpInfo(aPId).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse>> GetDentalParametersAsyncWithHttpInfo(string aPId) => CallAsync<FendavoMobApiServicesFeaturesDentalGetDentalParametersResponse>(Method.Get, "api/Dental/GetDentalParameters", new { aPId });

        public FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse GetDentalRecordDetails(string aPId = null, Guid? dentalRecordId = null) => GetDentalRecordDetailsWithHttpInfo(aPId, dentalRecordId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse> GetDentalRecordDetailsWithHttpInfo(string aPId = null, Guid? dentalRecordId = null) => GetDentalRecordDetailsAsyncWithHttpInfo(aPId, dentalRecordId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse> GetDentalRecordDetailsAsync(string aPId = null, Guid? dentalRecordId = null) => (await GetDentalRecordDetailsAsyncWithHttpInfo(aPId, dentalRecordId).ConfigureAwait(false)).Data;
        /// <summary>
        /// The record is named by dentalRecordId, and both arguments default to null.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse>> GetDentalRecordDetailsAsyncWithHttpInfo(string aPId = null, Guid? dentalRecordId = null) => CallAsync<FendavoMobApiServicesFeaturesDentalGetDentalRecordDetailsResponse>(Method.Get, "api/Dental/GetDentalRecordDetails", new { aPId, dentalRecordId });

        public FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse GetDentalRecords(string aPId = null, Guid? dentalCaseId = null) => GetDentalRecordsWithHttpInfo(aPId, dentalCaseId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse> GetDentalRecordsWithHttpInfo(string aPId = null, Guid? dentalCaseId = null) => GetDentalRecordsAsyncWithHttpInfo(aPId, dentalCaseId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse> GetDentalRecordsAsync(string aPId = null, Guid? dentalCaseId = null) => (await GetDentalRecordsAsyncWithHttpInfo(aPId, dentalCaseId).ConfigureAwait(false)).Data;
        /// <summary>
        /// This lists records by dentalCaseId, a case id, whereas GetDentalRecordDetails takes a
        /// record id. Mixing the two sends the wrong key under the wrong name.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse>> GetDentalRecordsAsyncWithHttpInfo(string aPId = null, Guid? dentalCaseId = null) => CallAsync<FendavoMobApiServicesFeaturesDentalGetDentalRecordsResponse>(Method.Get, "api/Dental/GetDentalRecords", new { aPId, dentalCaseId });

        public FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse SaveDentalParameters(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null) => SaveDentalParametersWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse> SaveDentalParametersWithHttpInfo(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null) => SaveDentalParametersAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse> SaveDentalParametersAsync(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null) => (await SaveDentalParametersAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Saving parameters posts the whole request object as the body, while reading them is a
        /// GET keyed only by aPId.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse>> SaveDentalParametersAsyncWithHttpInfo(FendavoMobApiServicesFeaturesDentalSaveDentalParametersRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesDentalSaveDentalParametersResponse>(Method.Post, "api/Dental/SaveDentalParameters", body: request);
    }
}
