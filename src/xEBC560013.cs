/*
 * Builds the window for one subset: it reads the subset by id, and the signature cycle when one is
 * named, then sets the grid's selection and edit modes, one filter box per filter field and the
 * process buttons. CLS_SubsetWinForms holds the current SQL text and the loaded table; each load
 * raises DataSourceLoaded, which refreshes the grid view and then the signature history columns.
 * The constructor runs the first load and shows a load error in a message box instead of failing.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;

namespace LORVAVEX.MINETRA.WinForms.eBOOK.Forms
{
	public partial class xEBC560013
	{
		internal BarButtonItem UpdateBarButtonItem = new BarButtonItem { Caption = "Actualizar", Description = "Vuelve a cargar los datos del subconjunto" };
		internal RibbonPageGroup SubsetRibbonPageGroup = new RibbonPageGroup();
		internal RibbonPageGroup ProcessesRibbonPageGroup = new RibbonPageGroup { Visible = false };
		internal Bar FilterBar = new Bar();
		internal DevExpress.XtraGrid.GridControl SubsetGridControl = new DevExpress.XtraGrid.GridControl();
		internal DevExpress.XtraGrid.Views.Grid.GridView SubSetGridView;
		internal DevExpress.Utils.ImageCollection LargeImageCollection = new DevExpress.Utils.ImageCollection();
		private bool bEnableEvents, m_ActualizaRegistro;
		private CLS_SubsetInfo m_Subset;
		private CLS_SubsetWinForms SubsetWinForms;
		private string SubsetActualSQLStatement;
		private GridCheckMarksSelection TempGridCheckMarksSelection;
		private CLS_CicloDeFirmasInfo m_CicloFirmasInfo;
		private int m_TipoFirma;
		internal CLS_ScheduleConfigInfo m_ScheduleConfigInfo;

		private DataTable SubsetDataTable => SubsetWinForms.DataSource;

		public xEBC560013(int SubsetId)
		{
			// Set before LoadProcessButtons, which passes Name as the program name of the button
			// lookup.
			Name = "xEBC560013";
			Size = new System.Drawing.Size(900, 600);
			m_Subset = new CLS_Subset().GetEntityObject(SubsetId);
			Text = m_Subset.Name;
			m_TipoFirma = m_Subset.TipoFirma;
			// An IdCicloDeFirmas of 0 or less means no cycle, and m_CicloFirmasInfo stays null.
			if (m_Subset.IdCicloDeFirmas > 0)
				m_CicloFirmasInfo = new CLS_CicloDeFirmasBAL().GetEntityObject(m_Subset.IdCicloDeFirmas);

			SubSetGridView = new DevExpress.XtraGrid.Views.Grid.GridView(SubsetGridControl);
			SubsetGridControl.MultiSelect = m_Subset.MultiSelect;
			SubsetGridControl.ReadOnly = !m_Subset.AllowEditOnGrid;
			if (m_Subset.MultiSelect)
				TempGridCheckMarksSelection = new GridCheckMarksSelection(SubSetGridView);
			SubsetRibbonPageGroup.ItemLinks.Add(UpdateBarButtonItem);
			ProcessesRibbonPageGroup.ImageList = LargeImageCollection.ImageList;
			foreach (string FieldName in m_Subset.FilterFields)
				FilterBar.ItemLinks.Add(new SelectFilterBarEditItem { FieldName = FieldName });
			RibbonControl.Controls.AddRange(new Control[] { SubsetRibbonPageGroup, ProcessesRibbonPageGroup, FilterBar });
			Controls.Add(SubsetGridControl);
			SubsetGridControl.BringToFront();

			SubsetWinForms = new CLS_SubsetWinForms(SubSetGridView, m_Subset);
			SubsetWinForms.CallBack.Response += BackgroundTask_Response;
			SubsetWinForms.DataSourceLoaded += () => { UpdateSubsetGridView(); setDefaultHistorialFirmas(); };
			// Buttons are looked up by this form's Name, the subset name as section and the subset
			// Id as configuration.
			LoadProcessButtons(Name, m_Subset.Name, m_Subset.Id, ProcessesRibbonPageGroup, LargeImageCollection);
			UpdateBarButtonItem.ItemClick += (sender, e) => UpdateGridData();

			// Carga inicial, también la de un subconjunto con preguntas de filtro, que "Actualizar" no vuelve a cargar
			SubsetWinForms.m_SubsetActualSQLStatement = SubsetActualSQLStatement = m_Subset.SQLStatement;
			bEnableEvents = true;
			try
			{
				SubsetWinForms.LoadDataSourceCallBack();
			}
			catch (Exception ex)
			{
				// After a failed load the form still opens; SubsetDataTable stays null until a
				// load succeeds.
				MessageBox.Show(ex.Message, Text);
			}
		}

		// Impide procesar un documento pendiente de sustitución
		private void VerificaDocPendSustitucion(DataRowView Row, string boton)
		{
			// A NULL PendienteSustitucion makes Convert throw InvalidCastException; otherwise the
			// message names the row Id and the action passed in boton.
			if (Convert.ToBoolean(Row["PendienteSustitucion"]))
				throw new Exception(string.Format("El documento {0} está pendiente de sustitución: no se puede {1}.", Row["Id"], boton));
		}
	}
}
