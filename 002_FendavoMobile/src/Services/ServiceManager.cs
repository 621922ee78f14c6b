/*
 * Keeps one process-wide ServiceManager, created lazily the first time Instance is read, which
 * hands out the app's API service objects. ServiceManagerIntialization stores the IServiceHelper
 * that most services receive, so it must run before those properties are read; until it does, they
 * are built with a null helper. Every property getter constructs a new service instance on each
 * access. Nothing is cached or shared between callers apart from the stored helper.
 */
using System;
using System.Net.Http;
using Fendavo.Mobile.Services.Environment;
using Fendavo.Mobile.Services.InAppPurchasesServices;
using Fendavo.Mobile.Services.MedicalRecordsServices;
using Fendavo.Mobile.Services.MedicinesServices;
using Fendavo.Mobile.Services.ObservationsServices;
using Fendavo.Mobile.Services.PersonsServices;
using Fendavo.Mobile.Services.PregnancyServices;
using Fendavo.Mobile.Services.RemindersServices;
using Fendavo.Mobile.Services.SubscriptionsServices;

namespace Fendavo.Mobile.Services
{
    public class ServiceManager
    {
        /// <summary>
        /// Lazy with its default thread-safety mode runs the constructor at most once, even when
        /// several threads read Instance at the same time.
        /// </summary>
        static readonly Lazy<ServiceManager> instance = new Lazy<ServiceManager>(() => new ServiceManager());

        Fendavo.Mobile.Helper.IServiceHelper _serviceHelper;
        public static ServiceManager Instance => instance.Value;
        /// <summary>
        /// Calling this again changes the helper only for services created afterwards.
        /// </summary>
        public void ServiceManagerIntialization(Fendavo.Mobile.Helper.IServiceHelper serviceHelper)
        {
            _serviceHelper = serviceHelper;
        }

        public ObservationService ObservationsService { get { return new ObservationService(_serviceHelper); } }
        /// <summary>
        /// EnvironmentBuilderService and InAppPurchaseService are built without the helper, so they
        /// do not depend on the initialization call.
        /// </summary>
        public EnvironmentBuilderService EnvironmentBuilderService { get { return new EnvironmentBuilderService(); } }
        public InAppPurchaseService InAppPurchaseService { get { return new InAppPurchaseService(); } }
        public SubscriptionService SubscriptionService { get { return new SubscriptionService(_serviceHelper); } }
        public MedicalRecordService MedicalRecordService { get { return new MedicalRecordService(_serviceHelper); } }
        public PersonService PersonService { get { return new PersonService(_serviceHelper); } }
        public ReminderService ReminderService { get { return new ReminderService(_serviceHelper); } }
        public IVFServices.IVFService IVFService { get { return new IVFServices.IVFService(_serviceHelper); } }
        public PregnancyServiceLocator PregnancyLocator { get { return new PregnancyServiceLocator(_serviceHelper); } }
        public MedicineService MedicineService { get { return new MedicineService(_serviceHelper); } }
        public FeedsServices.FeedServices FeedsServices { get { return new FeedsServices.FeedServices(_serviceHelper); } }
        public EmojiBlastServices.EmojiBlastService EmojiBlastServices { get { return new EmojiBlastServices.EmojiBlastService(_serviceHelper); } }
        public HealthServices.HealthService HealthServices { get { return new HealthServices.HealthService(_serviceHelper); } }
        public Allergies.AllergiessService AllergiessService { get { return new Allergies.AllergiessService(_serviceHelper); } }
        public QRmeServices.QRmeService qRmeService { get { return new QRmeServices.QRmeService(_serviceHelper); } }
        public IFServices.IFService IFService { get { return new IFServices.IFService(_serviceHelper); } }
        public ObjectReferencesServices.ObjectReferencesService ObjectReferencesService { get { return new ObjectReferencesServices.ObjectReferencesService(_serviceHelper); } }

        public VitalSignsSettings.VitalSignsSettingsService VitalSignsSettingsService { get { return new VitalSignsSettings.VitalSignsSettingsService(_serviceHelper); } }
        public LanguageServices.LanguageService LanguageService { get { return new LanguageServices.LanguageService(_serviceHelper); } }

        public OrganDonations.OrganDonations OrganDonations { get { return new OrganDonations.OrganDonations(_serviceHelper); } }
    }
}
