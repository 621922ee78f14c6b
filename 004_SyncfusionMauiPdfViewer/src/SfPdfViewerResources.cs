/*
 * Looks up a user-interface string by key. When the accessor has a resource manager, the culture
 * is set to the current UI culture and the key is looked up there. A null or empty result falls
 * back to a built-in English table, and a key the table doesn't know yields an empty string.
 */
using Syncfusion.Maui.Core.Localization;
namespace Syncfusion.Maui.PdfViewer
{
     public class SfPdfViewerResources : LocalizationResourceAccessor
     {
        /// <summary>
        /// A resource lookup only runs when ResourceManager is set. Without one, or when the lookup
        /// gives nothing, the English fallback is used. For example, "Ok" with no resource manager
        /// returns "OK", and an unknown key such as "Foo" returns an empty string.
        /// </summary>
        internal static string GetLocalizedString(string text)
         {
             var value = string.Empty;
             if (ResourceManager != null)
             {
                 // The shared Culture is reassigned on every call, so a change to the current UI
                 // culture between calls takes effect on the next lookup.
                 Culture = System.Globalization.CultureInfo.CurrentUICulture;
                 value = GetString(text);
             }
             // IsNullOrEmpty catches both a key missing from the resources and a key present with
             // an empty translation, so either one falls back to the English text.
             if (string.IsNullOrEmpty(value))
             {
                 value = GetDefaultString(text);
             }
             return value;
         }
 
         /// <summary>
         /// Matches the key exactly and case-sensitively against a fixed set of keys. Some keys,
         /// such as "Draw your signature" and "Pen color", are themselves the display text. Any
         /// other key, including different casing like "ok", returns the empty string set below.
         /// </summary>
         private static string GetDefaultString(string text)
         {
             string defaultString = string.Empty;
             if (text == "EnterPassword")
             {
                 defaultString = "Enter Password";
             }
             else if(text == "RequestPassword")
             {
                 defaultString = "This PDF file is protected. Please enter the password to open it.";
             }
             else if (text == "Ok")
             {
                 defaultString = "OK";
             }
             else if (text == "PasswordErrorHint")
             {
                 defaultString = "Check your password";
             }
             else if (text == "Cancel")
             {
                 defaultString = "CANCEL";
             }
             else if (text == "Error")
             {
                 defaultString = "Error";
             }
             else if (text == "DocumentLoadFailed")
             {
                 defaultString = "Failed to load the PDF document";
             }
             else if (text == "Close")
             {
                 defaultString = "CLOSE";
             }
             else if (text == "OpenWebPage")
             {
                 defaultString = "Open Web Page";
             }
             else if (text == "CanOpenWebPage")
             {
                 defaultString = "Do you want to open";
             }
             else if (text == "Open")
             {
                 defaultString = "OPEN";
             }
             else if (text == "Outline")
             {
                 defaultString = "Outline";
             }
             else if (text == "NoOutline")
             {
                 defaultString = "No Outline";
             }
             else if (text == "Copy")
             {
                 defaultString = "Copy";
             }
             else if (text == "Underline")
             {
                 defaultString = "Underline";
             }
             else if (text == "Highlight")
             {
                 defaultString = "Highlight";
             }
             else if (text == "Squiggly")
             {
                 defaultString = "Squiggly";
             }
             else if (text == "Strikeout")
             {
                 defaultString = "Strikeout";
             }
             else if (text == "Save")
             {
                 defaultString = "Save";
             }
             else if (text == "StickyNoteEditorPlaceholder")
             {
                 defaultString = "Write Your Note...";
             }
             else if (text == "Draw your signature")
             {
                 defaultString = "Draw your signature";
             }
             else if (text == "Pen color")
             {
                 defaultString = "Pen color";
             }
             else if (text == "Clear")
             {
                 defaultString = "Clear";
             }
             else if (text == "FreeTextEditorPlaceHolder")
             {
                 defaultString = "Text...";
             }
             else if (text == "AddFreeTextToastMessage")
             {
                 defaultString = "Tap on the page to add a free text annotation";
             }
             // An empty string here tells GetLocalizedString's caller that no text exists for the
             // key in any source.
             return defaultString;
         }
     }
}
