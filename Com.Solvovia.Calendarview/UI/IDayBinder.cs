using System;
using Android.Runtime;

namespace Com.Solvovia.Calendarview.UI {

	// Metadata.xml XPath interface reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='DayBinder']"
	[Register ("com/solvovia/calendarview/ui/DayBinder", "", "Com.Solvovia.Calendarview.UI.IDayBinderInvoker")]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.solvovia.calendarview.ui.ViewContainer"})]
	public interface IDayBinder : Android.Runtime.IJavaObject, System.IDisposable, Java.Interop.IJavaPeerable {

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='DayBinder']/method[@name='bind' and count(parameter)=2 and parameter[1][@type='T'] and parameter[2][@type='com.solvovia.calendarview.model.CalendarDay']]"
		[Register ("bind", "(Lcom/solvovia/calendarview/ui/ViewContainer;Lcom/solvovia/calendarview/model/CalendarDay;)V", "GetBind_Lcom_solvovia_calendarview_ui_ViewContainer_Lcom_solvovia_calendarview_model_CalendarDay_Handler:Com.Solvovia.Calendarview.UI.IDayBinderInvoker, CalendarView")]
		void Bind (Java.Lang.Object container, Com.Solvovia.Calendarview.Model.CalendarDay day);

		// Metadata.xml XPath method reference: path="/api/package[@name='com.solvovia.calendarview.ui']/interface[@name='DayBinder']/method[@name='create' and count(parameter)=1 and parameter[1][@type='android.view.View']]"
		[Register ("create", "(Landroid/view/View;)Lcom/solvovia/calendarview/ui/ViewContainer;", "GetCreate_Landroid_view_View_Handler:Com.Solvovia.Calendarview.UI.IDayBinderInvoker, CalendarView")]
		Java.Lang.Object Create (Android.Views.View view);

	}
}
