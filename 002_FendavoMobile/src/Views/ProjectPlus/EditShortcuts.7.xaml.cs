using Fendavo.Mobile.Components;
using Fendavo.Mobile.Views.CashInOut;
using Fendavo.Mobile.Views.Customer.CustomerGroup;
using Fendavo.Mobile.Views.Customer.CustomerLedger;
using Fendavo.Mobile.Views.Customer.CustomerLedger.CreateCustomer;
using Fendavo.Mobile.Views.Inventory.CreateInventory;
using Fendavo.Mobile.Views.Inventory.ExpiryDateReport;
using Fendavo.Mobile.Views.Inventory.InventoryCategory;
using Fendavo.Mobile.Views.Inventory.InventoryGroup;
using Fendavo.Mobile.Views.Inventory.InventorySubCategory;
using Fendavo.Mobile.Views.Inventory.WarehouseNOS.Valuation;
using Fendavo.Mobile.Views.Preferences.CompanyInformation;
using Fendavo.Mobile.Views.Preferences.Manage_Media;
using Fendavo.Mobile.Views.Preferences.ManageBranch;
using Fendavo.Mobile.Views.Preferences.ManagePage;
using Fendavo.Mobile.Views.Preferences.UserPage;
using Fendavo.Mobile.Views.ProjectPlus.CustomShortcut;
using Fendavo.Mobile.Views.Reports.CustomerVsInventory;
using Fendavo.Mobile.Views.Reports.IncomeStatement;
using Fendavo.Mobile.Views.Reports.ItemMovement;
using Fendavo.Mobile.Views.Reports.ProfitLossReport;
using Fendavo.Mobile.Views.Reports.ProfitLossReport.MatrixBased;
using Fendavo.Mobile.Views.Reports.ReceiptIssue;
using Fendavo.Mobile.Views.Reports.UserReports.ActivityReport;
using Fendavo.Mobile.Views.Reports.UserReports.ManualReceiptList;
using Fendavo.Mobile.Views.Reports.UserReports.ReverseSalePurchase;
using Fendavo.Mobile.Views.Sales;
using Fendavo.Mobile.Views.Sales.OfflineResend;
using Fendavo.Mobile.Views.Sales.Promotion.Bundle;
using Fendavo.Mobile.Views.Sales.Promotion.Giveaway;
using Fendavo.Mobile.Views.Sales.Promotion.Promotion;
using Fendavo.Mobile.Views.Sales.SalesType;
using Fendavo.Mobile.Views.Sales.ServiceInvoice;
using Fendavo.Mobile.Views.User_Management.Manage_Employee.ClockInOut.ManageBreaks;
using Fendavo.Mobile.Views.User_Management.MultipleUser;
using Fendavo.Mobile.Views.User_Management.RolePermission;
using Fendavo.Mobile.Views.UserPermission;
using System.Runtime.CompilerServices;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls.Internals;

namespace Fendavo.Mobile.Views.ProjectPlus;

public partial class EditShortcuts : CustomPageNew
{
}
