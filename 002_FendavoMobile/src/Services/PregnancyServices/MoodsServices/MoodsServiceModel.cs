/*
 * Declares a class with only an empty public constructor and no members.
 */
namespace Fendavo.Mobile.Services.PregnancyServices.MoodsServices;

public class MoodsServiceModel
{
    public MoodsServiceModel()
    {
    }
}
