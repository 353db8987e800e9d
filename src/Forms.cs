using System;
using System.Collections;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using LORVAVEX.MINETRA.CoreFoundation;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using Microsoft.VisualBasic.CompilerServices;
using CLS_ButtonInfo = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo;

namespace LORVAVEX.MINETRA.WinForms.eBOOK.Forms
{
	static class Program
	{
		// Argumentos: usuario, contraseña e id del subconjunto
		[STAThread]
		static void Main(string[] args)
		{
			PROCNASA.GLOBAL.gUsuario.Login = args[0];
			PROCNASA.GLOBAL.gUsuario.Password = args[1];
			Application.EnableVisualStyles();
			Application.Run(new xEBC560013(Conversions.ToInteger(args[2])));
		}
	}

	// Forma base de eBook: cinta de opciones arriba y barra de estado abajo
	public class eBookGeneralRibbonForm : Form
	{
		internal DevExpress.XtraBars.Ribbon.RibbonControl RibbonControl = new DevExpress.XtraBars.Ribbon.RibbonControl();
		internal StatusStrip StatusBar = new StatusStrip();
		internal ToolStripStatusLabel ProgramMessageLabel = new ToolStripStatusLabel();

		public eBookGeneralRibbonForm()
		{
			StatusBar.Items.Add(ProgramMessageLabel);
			Controls.AddRange(new Control[] { RibbonControl, StatusBar });
		}

		public void SetProgramMessage(string Message)
		{
			ProgramMessageLabel.Text = Message;
			StatusBar.Refresh();
		}

		// Muestra los pasos de una tarea; sin pantalla de espera, los demás pasos no hacen nada
		protected void BackgroundTask_Response(PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo Info)
		{
			switch (Info.StepCustom)
			{
				case "SETPROGRAMMESSAGE":
				case "SETSPLASHDESCRIPT":
					SetProgramMessage(Info.StrValue);
					break;
				case "SHOWMESSAGEBOX":
					MessageBox.Show(this, Info.StrValue, Text);
					break;
				case "FINISHED":
					SetProgramMessage("");
					break;
			}
		}
	}

	// Valor de filtro que el usuario escribe en la barra de filtros
	public class SelectFilterBarEditItem : DevExpress.XtraBars.BarEditItem
	{
		public string FieldName { get => ToolTipText; set => ToolTipText = value; }
	}

	// Carga los datos del subconjunto y guarda los cambios hechos en la grilla
	public class CLS_SubsetWinForms
	{
		readonly GridView View;
		readonly CLS_SubsetInfo Subset;
		System.Data.Common.DbDataAdapter Adapter;
		public PROCNASA.BackgroundTask.CLS_BackgroundCallBack CallBack = new PROCNASA.BackgroundTask.CLS_BackgroundCallBack();
		public string m_SubsetActualSQLStatement;
		public DataTable DataSource;
		public event Action DataSourceLoaded;

		public CLS_SubsetWinForms(GridView View, CLS_SubsetInfo Subset)
		{
			this.View = View;
			this.Subset = Subset;
		}

		public bool HasFilterQuestions => Subset.FilterFields.Count > 0;

		public void LoadDataSourceCallBack()
		{
			Adapter = CLS_DataBase.CreateAdapter(m_SubsetActualSQLStatement);
			var Table = new DataTable();
			Adapter.Fill(Table);
			DataSource = Table;
			DataSourceLoaded?.Invoke();
		}

		public void SaveData()
		{
			View.GridControl.EndEdit();
			View.GridControl.BindingContext[DataSource].EndCurrentEdit();
			Adapter.Update(DataSource);
		}
	}

	// Renglones que el usuario seleccionó en la grilla
	public class GridCheckMarksSelection
	{
		readonly GridView View;
		public GridCheckMarksSelection(GridView View) { this.View = View; }
		public int SelectedCount => View.GetSelectedRows().Length;
		public object GetSelectedRow(int Index) => View.GetRow(View.GetSelectedRows()[Index]);
		public void ClearSelection() => View.ClearSelection();
	}

	public class CLS_Process
	{
		// Ejecuta el programa del botón con cada parámetro como un argumento nombre=valor y espera a que termine
		public void ExecuteProcess(CLS_ButtonInfo ButtonInfo, Hashtable Parameters)
		{
			var Arguments = Parameters.Cast<DictionaryEntry>().Select(Parameter => string.Format("\"{0}={1}\"", Parameter.Key, Parameter.Value));
			using (var Process = System.Diagnostics.Process.Start(new ProcessStartInfo(ButtonInfo.ExePath, string.Join(" ", Arguments)) { UseShellExecute = false }))
				Process.WaitForExit();
		}
	}
}
