/*
 * Hands out the four pregnancy services, all built on the one IServiceHelper given to the
 * constructor.
 */
using Fendavo.Mobile.Helper;
using static Fendavo.Mobile.Models.URL;
using Fendavo.Mobile.Services.PregnancyServices.JournalsServices;
using Fendavo.Mobile.Services.PregnancyServices.MoodsServices;
using Fendavo.Mobile.Services.PregnancyServices.PregnancyService;
using Fendavo.Mobile.Services.PregnancyServices.SymptomsServices;

namespace Fendavo.Mobile.Services.PregnancyServices;

public class PregnancyServiceLocator
{
    private readonly IServiceHelper _serviceHelper;

    /// <summary>
    /// The getter is expression-bodied, so every read builds a new JournalsService; two reads give
    /// two distinct objects sharing the same helper. The three properties below behave the same
    /// way.
    /// </summary>
    public JournalsService JournalsService => new JournalsService(_serviceHelper);

    public SymptomsService SymptomsService => new SymptomsService(_serviceHelper);

    public MoodsService MoodsService => new MoodsService(_serviceHelper);

    public PregnanciesService PregnanciesService => new PregnanciesService(_serviceHelper);

    public PregnancyServiceLocator(IServiceHelper serviceHelper)
    {
        _serviceHelper = serviceHelper;
    }
}
