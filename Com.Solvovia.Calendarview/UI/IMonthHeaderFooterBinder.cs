using System;
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {
	// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='MonthHeaderFooterBinder']"
	[Register ("com/solvovia/calendarview/ui/MonthHeaderFooterBinder", "", "Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.solvovia.calendarview.ui.ViewContainer"})]
	public interface IMonthHeaderFooterBinder : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='MonthHeaderFooterBinder']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='com.solvovia.calendarview.ui.ViewContainer'] and parameter[2][@type='com.solvovia.calendarview.model.CalendarMonth']]"
		[Register ("bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarMonth;)V", "GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarMonth_Handler:Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinderInvoker, CalendarView")]
		void Bind (Java.Lang.Object container, Com.Solvovia.Calendarview.Model.CalendarMonth month);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='MonthHeaderFooterBinder']/method[@name='create' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;", "GetCreate_Landroid_view_View_Handler:Com.Solvovia.Calendarview.UI.IMonthHeaderFooterBinderInvoker, CalendarView")]
		Java.Lang.Object Create (Android.Views.View view);

	}
}
