/*
 * Newtonsoft.Json data contracts for treatment plans. A TreatmentsPlansModel holds TreatmentPlan
 * entries, each plan holds Stage entries, and each stage nests graph cells, special directions,
 * steps, requirements and a StepsFolder. Most properties carry JsonProperty attributes that bind
 * camelCase JSON keys, so renaming a C# property is harmless while editing an attribute string
 * breaks the binding. AnswersModel and Answer are a separate pair that holds question codes with
 * answer strings.
 */
using System;
using System.Collections.Generic;
using Fendavo.Mobile.Helper;
using Fendavo.Mobile.Models;
using Newtonsoft.Json;

namespace Fendavo.Mobile.Services.IVFServices
{
	public class TreatmentsPlansModel
	{
		/// <summary>
		/// The array stays null if the JSON has no "treatmentPlans" key.
		/// </summary>
		[JsonProperty("treatmentPlans")]
		public TreatmentPlan[] TreatmentPlans { get; set; }
	}
	public class TreatmentPlan
	{
		[JsonProperty("id")]
		public Guid Id { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("buttonLabel")]
		public string ButtonLabel { get; set; }

		[JsonProperty("stages")]
		public Stage[] Stages { get; set; }

		/// <summary>
		/// Uses the same cell type as Stage.StagesGraph, so a plan-level default and a per-stage
		/// graph can be handled by the same code.
		/// </summary>
		[JsonProperty("defaultGraph")]
		public StagesGraph[] DefaultGraph { get; set; }
	}
	/// <summary>
	/// No JsonProperty attributes, so binding relies on Newtonsoft's default name matching against
	/// "steps" and "stagesGraph".
	/// </summary>
	public class StepsFolder
	{
		public List<Step> steps { get; set; }
		public List<StagesGraph> stagesGraph { get; set; }
	}
	public class Stage
	{
		[JsonProperty("id")]
		public Guid Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// A 64-bit integer, so fractional values in the JSON will not bind here.
		/// </summary>
		[JsonProperty("percentage")]
		public long Percentage { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("image")]
		public string Image { get; set; }

		[JsonProperty("buttonLabel")]
		public string ButtonLabel { get; set; }

		[JsonProperty("lastStage")]
		public bool LastStage { get; set; }

		/// <summary>
		/// Not nullable, unlike Step.Order, so a missing "order" key leaves 0.
		/// </summary>
		[JsonProperty("order")]
		public long Order { get; set; }

		[JsonProperty("stagesGraph")]
		public StagesGraph[] StagesGraph { get; set; }

		[JsonProperty("specialDirections")]
		public SpecialDirection[] SpecialDirections { get; set; }

		[JsonProperty("steps")]
		public Step[] Steps { get; set; }

		[JsonProperty("requirements")]
		public Requirements Requirements { get; set; }

		/// <summary>
		/// The property name keeps lower-case to mirror the JSON key, unlike the other members of
		/// Stage.
		/// </summary>
		[JsonProperty("stepsFolder")]
		public StepsFolder stepsFolder { get; set; }
	}

	/// <summary>
	/// Medications reuses the Appointments type, so it has the same required flag and array of Step
	/// titles.
	/// </summary>
	public class Requirements
	{
		[JsonProperty("appointments")]
		public Appointments Appointments { get; set; }

		[JsonProperty("medications")]
		public Appointments Medications { get; set; }

		[JsonProperty("checkpoints")]
		public Checkpoints Checkpoints { get; set; }
	}

	public class Appointments
	{
		/// <summary>
		/// Bound to the plain "required" key; Checkpoints binds its own flag to that same key name.
		/// </summary>
		[JsonProperty("required")]
		public bool AppointmentsRequired { get; set; }

		[JsonProperty("titles")]
		public Step[] Titles { get; set; }
	}

	public class Step
	{
		[JsonProperty("stepId")]
		public string stepId { get; set; }

		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		/// <summary>
		/// NullValueHandling.Ignore skips an explicit JSON null when reading and leaves out a null
		/// Title when writing.
		/// </summary>
		[JsonProperty("title", NullValueHandling = NullValueHandling.Ignore)]
		public string Title { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("image")]
		public string Image { get; set; }

		/// <summary>
		/// Nullable with Ignore, so steps without an order stay null instead of 0.
		/// </summary>
		[JsonProperty("order", NullValueHandling = NullValueHandling.Ignore)]
		public long? Order { get; set; }
	}

	public class Checkpoints
	{
		[JsonProperty("required")]
		public bool CheckpointsRequired { get; set; }

		[JsonProperty("checkPointLabel")]
		public string CheckPointLabel { get; set; }

		[JsonProperty("questions")]
		public Question[] Questions { get; set; }
	}

	public class Question
	{
		[JsonProperty("code")]
		public string Code { get; set; }

		/// <summary>
		/// Named QuestionQuestion because C# forbids a member with the same name as its enclosing
		/// class, while the JSON key is still "question".
		/// </summary>
		[JsonProperty("question")]
		public string QuestionQuestion { get; set; }

		[JsonProperty("answerType")]
		public string AnswerType { get; set; }

		/// <summary>
		/// The JSON yes/no labels bind to True/False-named properties; FalseLabelText takes
		/// "noLabel" the same way.
		/// </summary>
		[JsonProperty("yesLabel")]
		public string TrueLabelText { get; set; }

		[JsonProperty("noLabel")]
		public string FalseLabelText { get; set; }
	}

	public class SpecialDirection
	{
		[JsonProperty("image")]
		public string Image { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		[JsonProperty("title")]
		public string Title { get; set; }

		[JsonProperty("shownAt")]
		public string ShownAt { get; set; }
	}

	public class StagesGraph
	{
		[JsonProperty("code")]
		public string Code { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("enabled")]
		public bool Enabled { get; set; }

		[JsonProperty("row")]
		public long Row { get; set; }

		/// <summary>
		/// Row and Column are 64-bit integers taken from the JSON as-is; the shown code applies no
		/// range check.
		/// </summary>
		[JsonProperty("column")]
		public long Column { get; set; }

		[JsonProperty("duration")]
		public long Duration { get; set; }

		[JsonProperty("showArrow")]
		public bool ShowArrow { get; set; }
	}


	//Models for answers
	public class AnswersModel
	{
		[JsonProperty("answers")]
		public Answer[] Answers { get; set; }
	}


	public class Answer
	{
		[JsonProperty("questionCode")]
		public string QuestionCode { get; set; }

		/// <summary>
		/// Named AnswerAnswer for the same reason as QuestionQuestion, and bound to the "answer"
		/// key.
		/// </summary>
		[JsonProperty("answer")]
		public string AnswerAnswer { get; set; }
	}

}
