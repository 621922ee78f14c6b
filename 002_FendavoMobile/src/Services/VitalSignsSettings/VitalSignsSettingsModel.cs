/*
 * Declares plain data classes for vital-sign settings, nested inside VitalSignsModel, plus a
 * lookup from a vital-sign code to its cached name. The classes form a tree:
 * VitalSignsSettingsModel holds Settings, whose listing holds edges, each with a Node. A Node
 * groups VitalSigns with their VitalSignsComponents and LocalizedInfo, along with icons and panel
 * tabs. The remaining classes are separate small shapes for shortcuts, selection modes, settings
 * lists and messages carrying an accountId.
 */
using Fendavo.Mobile.Helper;
using System;
using System.Collections.Generic;

namespace Fendavo.Mobile.Services.VitalSignsSettings
{
    public class VitalSignsModel
    {
        public class Image
        {
            public string thumbnail_url { get; set; }
            public string url { get; set; }
        }

        public class Icon
        {
            public string fullpath { get; set; }
        }

        public class NewAction
        {
            public string Action { get; set; }
            public Icon Icon { get; set; }
        }

        public class PanelTab
        {
            public List<NewAction> newAction { get; set; }
        }

        /// <summary>
        /// The success flag from TryGetValue is ignored. An unknown code therefore returns whatever
        /// the out value is set to on a miss, which is null for the standard dictionary types.
        /// </summary>
        public static string VitalSignCode(string code)
        {
            CacheStorageHelper.VitalSignsList.TryGetValue(code, out string name);
            return name;
        }



        public class VitalSignsComponent
        {
            public List<LocalizedInfo> LocalizedInfo { get; set; }
            public string Code { get; set; }
            public string LegacyGUID { get; set; }
            public string molarMass { get; set; }
            public bool? isDefault { get; set; }
        }

        public class LocalizedInfo
        {
            /// <summary>
            /// The @ prefix lets this property be named default, which is a C# keyword. weblatekey
            /// is typed object, so it accepts any value shape.
            /// </summary>
            public string @default { get; set; }

            public object weblatekey { get; set; }
        }

        public class VitalSign
        {
            public List<LocalizedInfo> LocalizedInfo { get; set; }
            public string Code { get; set; }
            public string LegacyGUID { get; set; }
            public bool? isDefault { get; set; }
            /// <summary>
            /// molarMass is object here but string on VitalSignsComponent, so the two levels hold
            /// it in different forms.
            /// </summary>
            public object molarMass { get; set; }
            public List<VitalSignsComponent> VitalSignsComponents { get; set; }
        }

        public class Node
        {
            public string name { get; set; }
            public string code { get; set; }
            public string Panelgroup { get; set; }
            public bool? isDefault { get; set; }
            /// <summary>
            /// isEnable is a plain bool, unlike the nullable isDefault, so it reads false when it
            /// is not set.
            /// </summary>
            public bool isEnable { get; set; }
            public string tileType { get; set; }
            public VitalsignIcon VitalsignIcon { get; set; }
            public List<PanelTab> PanelTabs { get; set; }
            public List<VitalSign> VitalSigns { get; set; }
        }

        public class VitalsignIcon
        {
            public string thumbnail_url { get; set; }
            public string url { get; set; }
        }

        public class Edge
        {
            public Node node { get; set; }
        }

        public class GetPanellistvitalsign2Listing
        {
            public List<Edge> edges { get; set; }
        }

        public class VitalSignsSettingsModel
        {
            public Settings settings { get; set; }
        }

        public class Settings
        {
            public GetPanellistvitalsign2Listing getPanellistvitalsign2Listing { get; set; }
        }

        public class VitalSignShortCut
        {
            public string IsAction { get; set; }
            public string ActionIcon { get; set; }
        }

        public class TileAction
        {
            public List<VitalSignShortCut> VitalSignShortCuts { get; set; }
        }

        public class MethodType
        {
            public string Mode { get; set; }
        }

        public class RequestType
        {
            public string Name { get; set; }
            public string Key { get; set; }
        }

        public class VitalSignsSelection
        {
            public List<MethodType> methodType { get; set; }
            public List<RequestType> requestType { get; set; }
        }

        public class ModeList
        {
            public string mode { get; set; }
        }

        public class ForceUpdateClass
        {
            public bool forceUpdate { get; set; }
        }

        public class Setting
        {
            public List<ModeList> modeList { get; set; }
            public string name { get; set; }
            public string value { get; set; }
        }

        public class VitalSignsList
        {
            public List<Setting> settings { get; set; }
        }

        public class Annoucement
        {
            public   string accountId { get; set; }
            public   string Message { get; set; }
        }

        /// <summary>
        /// SignalRResult repeats Annoucement's accountId and Message and adds an eventId.
        /// </summary>
        public class SignalRResult
        {
            public string accountId { get; set; }
            public string eventId { get; set; }
            public string Message { get; set; }
        }
    }
}
