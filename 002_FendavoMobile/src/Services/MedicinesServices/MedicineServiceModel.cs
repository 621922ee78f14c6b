/*
 * Holds an empty class whose only member is a parameterless constructor.
 */
namespace Fendavo.Mobile.Services.MedicinesServices
{
	public class MedicineServiceModel
	{
		public MedicineServiceModel()
		{
		}
	}
}
