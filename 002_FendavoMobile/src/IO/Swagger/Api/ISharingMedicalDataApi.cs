using System;
using System.Threading.Tasks;
using IO.Swagger.Client;
using IO.Swagger.Model;

namespace IO.Swagger.Api
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public interface ISharingMedicalDataApi : IApiAccessor
    {
        #region Synchronous Operations
        /// <summary>
        /// Gets growth book sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="healthParameterId">id of health parameter</param>
        /// <returns>FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse</returns>
        FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse GetGrowthBookGroups(Guid? healthParameterId = null);

        /// <summary>
        /// Gets growth book sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="healthParameterId">id of health parameter</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse> GetGrowthBookGroupsWithHttpInfo(Guid? healthParameterId = null);
        /// <summary>
        /// Gets health parameter groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">health parameter id</param>
        /// <returns>FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse</returns>
        FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse GetHealthParameterGroups(Guid? id = null);

        /// <summary>
        /// Gets health parameter groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">health parameter id</param>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse> GetHealthParameterGroupsWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Gets medicine sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse</returns>
        FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse GetMedicinesGroups();

        /// <summary>
        /// Gets medicine sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse> GetMedicinesGroupsWithHttpInfo();
        /// <summary>
        /// Shares the health parameter data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse</returns>
        FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse ShareHealthParameter(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null);

        /// <summary>
        /// Shares the health parameter data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse> ShareHealthParameterWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null);
        /// <summary>
        /// Shares the medicine data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse</returns>
        FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse ShareMedicines(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null);

        /// <summary>
        /// Shares the medicine data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>ApiResponse of FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse</returns>
        ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse> ShareMedicinesWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null);
        #endregion Synchronous Operations
        #region Asynchronous Operations
        /// <summary>
        /// Gets growth book sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="healthParameterId">id of health parameter</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse> GetGrowthBookGroupsAsync(Guid? healthParameterId = null);

        /// <summary>
        /// Gets growth book sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="healthParameterId">id of health parameter</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetGrowthBookGroupsResponse>> GetGrowthBookGroupsAsyncWithHttpInfo(Guid? healthParameterId = null);
        /// <summary>
        /// Gets health parameter groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">health parameter id</param>
        /// <returns>Task of FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse> GetHealthParameterGroupsAsync(Guid? id = null);

        /// <summary>
        /// Gets health parameter groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <param name="id">health parameter id</param>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetHealthParameterGroupsResponse>> GetHealthParameterGroupsAsyncWithHttpInfo(Guid? id = null);
        /// <summary>
        /// Gets medicine sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse> GetMedicinesGroupsAsync();

        /// <summary>
        /// Gets medicine sharing groups
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataGetMedicinesGroupsResponse>> GetMedicinesGroupsAsyncWithHttpInfo();
        /// <summary>
        /// Shares the health parameter data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse> ShareHealthParameterAsync(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null);

        /// <summary>
        /// Shares the health parameter data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterResponse>> ShareHealthParameterAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareHealthParameterRequest request = null);
        /// <summary>
        /// Shares the medicine data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse</returns>
        System.Threading.Tasks.Task<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse> ShareMedicinesAsync(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null);

        /// <summary>
        /// Shares the medicine data
        /// </summary>
        /// <exception cref="IO.Swagger.Client.ApiException">Thrown when fails to make API call</exception>
        /// <returns>Task of ApiResponse (FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse)</returns>
        System.Threading.Tasks.Task<ApiResponse<FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesResponse>> ShareMedicinesAsyncWithHttpInfo(FendavoMobApiServicesFeaturesSharingMedicalDataShareMedicinesRequest request = null);
        #endregion Asynchronous Operations
    }
}
