/*
 * Wraps the REST calls for vertices, the connections between them, and the data tagged to an
 * object, on top of an injected IServiceHelper. Each method builds its address through the
 * ObjectReferences URL builders, awaits one helper call, and reduces the reply to a bool or a
 * list. Every exception goes to AppCenterHelper.TrackCrashes with the class and method names and
 * becomes false or null, so callers see failure only as a return value. The classes below the
 * service are the payload shapes: vertices carrying key/value properties, connections as pairs of
 * vertex ids, and id/label items.
 */
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using static Fendavo.Mobile.Models.URL;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Fendavo.Mobile.Services.ObjectReferencesServices
{
    public class ObjectReferencesService
    {
        /// <summary>
        /// Injected once and shared by every method; each call is a single request through it with
        /// no state kept between calls.
        /// </summary>
        private readonly IServiceHelper _serviceHelper;
        public ObjectReferencesService(IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        /// <summary>
        /// Success means the Post reply is non-empty; the reply text itself is discarded, so a
        /// created id in it is not returned to the caller.
        /// </summary>
        public async Task<bool> CreateObjectsReferences(ObjectReferencesServiceModel ObjectReferences)
        {
            try
            {
                // The endpoint builder gets an empty id here and in the update, while delete
                // passes the real reference id.
                string createdObservation = await _serviceHelper.Post(ObjectReferences, Models.URL.ObjectReferences.ObjectsReferences(""));
                if (!string.IsNullOrEmpty(createdObservation))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(CreateObjectsReferences));
                return false;
            }
        }

        public async Task<bool> UpdateObjectsReferences(Vertex ObjectReference)
        {
            try
            {
                string result = await _serviceHelper.Put(ObjectReference, Models.URL.ObjectReferences.ObjectsReferences(""));
                // Success needs the exact, case-sensitive reply "Updated"; any other text, such as
                // "updated" or an empty string, gives false.
                if (result == "Updated")
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(UpdateObjectsReferences));
                return false;
            }
        }

        /// <summary>
        /// Any non-empty Delete reply counts as deleted; an empty or null reply gives false, and a
        /// thrown error is logged and also gives false.
        /// </summary>
        public async Task<bool> DeleteObjectsReferences(string ObjectReferenceId)
        {
            try
            {
                string result = await _serviceHelper.Delete(Models.URL.ObjectReferences.ObjectsReferences(ObjectReferenceId));
                if (!string.IsNullOrEmpty(result))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(DeleteObjectsReferences));
                return false;
            }

        }

        public async Task<bool> CreateObjectsConnections(ObjectsConnectionsModel ObjectsConnections)
        {
            try
            {
                // Both id slots of the connections builder are empty for a create, because the
                // pairs travel inside the body.
                string createdObservation = await _serviceHelper.Post(ObjectsConnections, Models.URL.ObjectReferences.ObjectsConnections("", ""));
                if (!string.IsNullOrEmpty(createdObservation))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(CreateObjectsConnections));
                return false;
            }
        }

        public async Task<bool> DeleteObjectsConnectionsByIds(string ObjectId, string ConnectedObjectId)
        {
            try
            {
                // Deletion is addressed by the two vertex ids of one connection.
                string result = await _serviceHelper.Delete(Models.URL.ObjectReferences.ObjectsConnections(ObjectId, ConnectedObjectId));
                if (!string.IsNullOrEmpty(result))
                {
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(DeleteObjectsConnectionsByIds));
                return false;
            }
        }

        /// <summary>
        /// Returns the list as received, including an empty one; null comes back both for a null
        /// reply and for a logged exception.
        /// </summary>
        public async Task<List<ObjectDatas>> GetVitalSignsTagged(string ObjectId)
        {
            try
            {
                var Observations = await _serviceHelper.Get<List<ObjectDatas>>(Fendavo.Mobile.Models.URL.ObjectReferences.ObjectsData(ObjectId), true);
                if (Observations != null)
                {
                    return Observations;
                }
                return null;
            }
            catch (Exception ex)
            {
                AppCenterHelper.TrackCrashes(ex, nameof(ObjectReferencesService), nameof(GetVitalSignsTagged));
                return null;
            }
        }
    }

    /// <summary>
    /// Request body for CreateObjectsReferences: one call can carry several vertices.
    /// </summary>
    public class ObjectReferencesServiceModel
    {
        public Vertex[] vertices { get; set; }
    }

    /// <summary>
    /// A single vertex: its id, type, creation time and a list of key/value properties;
    /// UpdateObjectsReferences sends one of these directly.
    /// </summary>
    public class Vertex
    {
        public string vertexId { get; set; }
        public string vertexType { get; set; }
        public Objectproperty[] objectProperties { get; set; }
        public DateTime createdOn { get; set; }
    }

    public class Objectproperty
    {
        public string propertyKey { get; set; }
        public string propertyValue { get; set; }
    }

    public class ObjectsConnectionsModel
    {
        public Vertexconnectionobject[] vertexConnectionObjects { get; set; }
    }

    /// <summary>
    /// One directed pair: vertexId links to connectedVertexId, the same two ids
    /// DeleteObjectsConnectionsByIds takes.
    /// </summary>
    public class Vertexconnectionobject
    {
        public string vertexId { get; set; }
        public string connectedVertexId { get; set; }
    }

    public class ObjectDatas
    {
        public string id { get; set; }
        public string label { get; set; }
    }

    public class ObjectPropertiesValue
    {
        public string id { get; set; }
        public string value { get; set; }
    }
}
