/*
 * Data shapes for the medical-folder endpoints. CreateMedicalFolderModel is the body sent to
 * create a folder. The other classes hold what the server sends back: folder arrays, links, tags,
 * and a status code with a message.
 */
using System;

namespace Fendavo.Mobile.Services.MedicalRecordsServices
{
	public class CreateMedicalFolderModel
	{
		public string RefPersonId { get; set; }
		public string Name { get; set; }
		public string Culture { get; set; }
	}

	public class ResponseMedicalFolderModel
	{
		public Link[] Links { get; set; }
		public int StatusCode { get; set; }
		public string Message { get; set; }
	}

	public class Link
	{
		public string Href { get; set; }
		public string Rel { get; set; }
		public string Action { get; set; }
		public bool IsTemplated { get; set; }
	}

	public class MedicalFoldersModel
	{
		public Folders[] Folders { get; set; }
		public Links[] Links { get; set; }
		public string[] Tags { get; set; }

	}
}
