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
    public partial class SharingMedicalDataApi : ApiAccessor, ISharingMedicalDataApi
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SharingMedicalDataApi"/> class.
        /// </summary>
        /// <param name="basePath">The base path of the API.</param>
        public SharingMedicalDataApi(String basePath) : this(new Configuration { BasePath = basePath })
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SharingMedicalDataApi"/> class
        /// using Configuration object (Configuration.Default when null).
        /// </summary>
        /// <param name="configuration">An instance of Configuration</param>
        public SharingMedicalDataApi(Configuration configuration = null) : base(configuration)
        {
        }

        /// <summary>
        /// The query member here is named healthParameterId, while GetHealthParameterGroups sends
        /// id. Each name comes from its parameter, so the two are not interchangeable.
        /// </summary>
        public FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse GetGrowthBookGroups(Guid? healthParameterId = null) => GetGrowthBookGroupsWithHttpInfo(healthParameterId).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse> GetGrowthBookGroupsWithHttpInfo(Guid? healthParameterId = null) => GetGrowthBookGroupsAsyncWithHttpInfo(healthParameterId).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse> GetGrowthBookGroupsAsync(Guid? healthParameterId = null) => (await GetGrowthBookGroupsAsyncWithHttpInfo(healthParameterId).ConfigureAwait(false)).Data;
        /// <summary>
        /// A null healthParameterId is passed to CallAsync as the value of that member. This method
        /// does not drop or replace it.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse>> GetGrowthBookGroupsAsyncWithHttpInfo(Guid? healthParameterId = null) => CallAsync<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse>(Method.Get, "api/SharingMedicalData/GetGrowthBookGroups", new { healthParameterId });

        /// <summary>
        /// id is optional. Null reaches CallAsync unchanged, and nothing here requires a value.
        /// </summary>
        public FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse GetHealthParameterGroups(Guid? id = null) => GetHealthParameterGroupsWithHttpInfo(id).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse> GetHealthParameterGroupsWithHttpInfo(Guid? id = null) => GetHealthParameterGroupsAsyncWithHttpInfo(id).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse> GetHealthParameterGroupsAsync(Guid? id = null) => (await GetHealthParameterGroupsAsyncWithHttpInfo(id).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse>> GetHealthParameterGroupsAsyncWithHttpInfo(Guid? id = null) => CallAsync<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse>(Method.Get, "api/SharingMedicalData/GetHealthParameterGroups", new { id });

        /// <summary>
        /// GetMedicinesGroups takes no arguments and passes no query object, unlike the two group
        /// calls above it.
        /// </summary>
        public FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse GetMedicinesGroups() => GetMedicinesGroupsWithHttpInfo().Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse> GetMedicinesGroupsWithHttpInfo() => GetMedicinesGroupsAsyncWithHttpInfo().GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse> GetMedicinesGroupsAsync() => (await GetMedicinesGroupsAsyncWithHttpInfo().ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse>> GetMedicinesGroupsAsyncWithHttpInfo() => CallAsync<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse>(Method.Get, "api/SharingMedicalData/GetMedicinesGroups");

        /// <summary>
        /// ShareHealthParameter posts under SharingMedicalData, which is a different route and
        /// request type from HealthParametersApi.Share.
        /// </summary>
        public FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse ShareHealthParameter(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null) => ShareHealthParameterWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse> ShareHealthParameterWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null) => ShareHealthParameterAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse> ShareHealthParameterAsync(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null) => (await ShareHealthParameterAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse>> ShareHealthParameterAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse>(Method.Post, "api/SharingMedicalData/ShareHealthParameter", body: request);

        /// <summary>
        /// ShareMedicines is the write counterpart of GetMedicinesGroups. Both sit under the same
        /// route prefix, but this one posts its request as the body.
        /// </summary>
        public FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse ShareMedicines(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null) => ShareMedicinesWithHttpInfo(request).Data;
        public ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse> ShareMedicinesWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null) => ShareMedicinesAsyncWithHttpInfo(request).GetAwaiter().GetResult();
        public async Task<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse> ShareMedicinesAsync(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null) => (await ShareMedicinesAsyncWithHttpInfo(request).ConfigureAwait(false)).Data;
        /// <summary>
        /// Only this async form issues the POST. The sync and Data-only forms above wrap it and add
        /// nothing to the request.
        /// </summary>
        public Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse>> ShareMedicinesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null) => CallAsync<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse>(Method.Post, "api/SharingMedicalData/ShareMedicines", body: request);
    }
}
