using System;
using System.Runtime.Serialization;

namespace IO.Swagger.Model
{
    /// <summary>
    /// MedicalRecordsAddMedicalRecordRequest
    /// </summary>
    [DataContract]
    public class FendavoMobApiServicesFeaturesMedicalRecordsAddMedicalRecordRequest
    {
    }
}
