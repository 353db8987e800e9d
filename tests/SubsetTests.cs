/*
 * Drives xEBC560013 end to end against a database rebuilt for each test. Open deletes eBook.db,
 * runs schema.sql plus the test's extra SQL as one batch, opens subset 1 and pumps pending
 * messages. Process buttons point to a shell script that writes each argument to args.txt, and
 * Click reads those lines back sorted for comparison.
 */
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using LORVAVEX.MINETRA.CoreFoundation;
using LORVAVEX.MINETRA.WinForms.eBOOK.Forms;
using Xunit;

public class SubsetTests
{
	// Abre el subconjunto 1 sobre una base nueva: el esquema con su ejemplo y lo que agrega la prueba
	static xEBC560013 Open(string Sql, params object[] Values)
	{
		File.Delete("eBook.db");
		// Schema and extra SQL share one batch, so the test's values bind as @p0, @p1 in the
		// appended statements.
		CLS_DataBase.GetDataTable(File.ReadAllText("schema.sql") + Sql, Values);
		var Form = new xEBC560013(1);
		Form.Show();
		Application.DoEvents();
		return Form;
	}

	// Programa de los botones: escribe sus argumentos en args.txt, uno por renglón
	static string Script()
	{
		File.Delete("args.txt");
		File.WriteAllText("args.sh", "#!/bin/sh\nprintf '%s\\n' \"$@\" > args.txt\n");
		// WriteAllText does not set the execute bit, so the script is marked executable before
		// buttons run it; this needs a Unix shell.
		Process.Start("chmod", "+x args.sh").WaitForExit();
		return Path.GetFullPath("args.sh");
	}

	static string[] Click(xEBC560013 Form)
	{
		Form.ProcessesRibbonPageGroup.ItemLinks[0].Item.PerformClick();
		// Sorted because ExecuteProcess builds its arguments from a Hashtable, whose order is not
		// defined.
		return File.ReadAllLines("args.txt").OrderBy(Line => Line).ToArray();
	}

	[Fact]
	public void UpdateShowsNewRows()
	{
		using (var Form = Open(""))
		{
			Assert.Equal(3, Form.SubsetGridControl.Rows.Count);
			CLS_DataBase.GetDataTable("INSERT INTO Documentos (Nombre) VALUES ('Pagaré')");
			Form.UpdateBarButtonItem.PerformClick();
			// The schema's three sample rows come first, so the inserted row shows at index 3
			// after the reload.
			Assert.Equal("Pagaré", Form.SubsetGridControl.Rows[3].Cells["Nombre"].Value);
		}
	}

	[Fact]
	public void ProcessButtonRunsWithFocusedRowAndFilterValues()
	{
		using (var Form = Open("UPDATE Subconjuntos SET CamposFiltro = 'Cliente'; UPDATE Botones SET ExePath = @p0, ExeParameters = '&Id $Cliente DOC=&Nombre A1'", Script()))
		{
			((SelectFilterBarEditItem)Form.FilterBar.ItemLinks[0].Item).EditValue = "ACME";
			Form.SubsetGridControl.CurrentCell = Form.SubsetGridControl.Rows[1].Cells[0];
			// With the second row focused and the Cliente box set to ACME, &Id and &Nombre take
			// that row's values, $Cliente takes the filter box, and a bare A1 becomes A1=A1.
			Assert.Equal(new[] { "$Cliente=ACME", "&Id=2", "A1=A1", "DOC=Factura" }, Click(Form));
		}
	}

	[Fact]
	public void MultiSelectProcessButtonJoinsSelectedRows()
	{
		using (var Form = Open("UPDATE Subconjuntos SET MultiSelect = 1; UPDATE Botones SET ExePath = @p0, ExeParameters = '&Id DOC=&Nombre'", Script()))
		{
			Form.SubsetGridControl.Rows[0].Selected = Form.SubsetGridControl.Rows[2].Selected = true;
			// Rows 0 and 2 give their values joined by commas in row order: Ids 1 and 3 become
			// "1,3".
			Assert.Equal(new[] { "&Id=1,3", "DOC=Contrato,Recibo" }, Click(Form));
		}
	}

	[Fact]
	public void ProcessButtonShowsFailure()
	{
		using (var Form = Open("UPDATE Botones SET ExePath = 'no-existe'"))
		{
			// Cierra el mensaje que la forma abra y guarda su título
			string Shown = null;
			// PerformClick blocks while the error message is open, so the timer is started first
			// and ticks within that modal loop.
			using (var Timer = new Timer { Interval = 200, Enabled = true })
			{
				Timer.Tick += (sender, e) => Application.OpenForms.Cast<Form>().Where(Box => Box != Form).ToList().ForEach(Box => { Shown = Box.Text; Box.Close(); });
				Form.ProcessesRibbonPageGroup.ItemLinks[0].Item.PerformClick();
			}
			Assert.NotNull(Shown);
		}
	}

	[Fact]
	public void ProcessButtonSavesGridEdits()
	{
		using (var Form = Open("UPDATE Subconjuntos SET AllowEditOnGrid = 1; UPDATE Botones SET ExePath = @p0", Script()))
		{
			Form.SubsetGridControl.CurrentCell = Form.SubsetGridControl.Rows[0].Cells["Nombre"];
			Form.SubsetGridControl.BeginEdit(true);
			Form.SubsetGridControl.EditingControl.Text = "Convenio";
			Click(Form);
			Assert.Equal("Convenio", CLS_DataBase.GetDataTable("SELECT Nombre FROM Documentos WHERE Id = 1").Rows[0][0]);
		}
	}

	[Fact]
	public void DisabledButtonHiddenAndStoredIconUsed()
	{
		var Icon = new MemoryStream();
		new Bitmap(8, 8).Save(Icon, ImageFormat.Png);
		using (var Form = Open("UPDATE Botones SET Icono = @p0; INSERT INTO Botones (ProgramName, ProgramSectionName, IdConfiguracion, Prompt, Enabled) VALUES ('xEBC560013', 'Documentos', 1, 'Oculto', 0)", Icon.ToArray()))
		{
			var Buttons = Form.ProcessesRibbonPageGroup.ItemLinks.Select(Link => (BarButtonItem)Link.Item).ToList();
			Assert.Equal(new[] { BarItemVisibility.Always, BarItemVisibility.Never }, Buttons.Select(Button => Button.Visibility).ToArray());
			// Icono is set before the INSERT, so only the original button has an image and exactly
			// one is added.
			Assert.Single(Form.LargeImageCollection.Images);
		}
	}

	[Theory]
	[InlineData(0, "GruposFirmantes (IdCiclo, Clave)")]
	[InlineData(1, "PasosFlujoDeTrabajo (IdCiclo, ClavePaso)")]
	public void HistorySubsetShowsSignatureDatesFormatted(int TipodeCiclo, string Claves)
	{
		using (var Form = Open("CREATE TABLE Historial (Id INTEGER PRIMARY KEY, F1_FechaVisto DATETIME, F1_FechaFirma DATETIME); INSERT INTO Historial VALUES (1, '2024-01-02 15:04:05', '2024-01-03 09:00:00'); INSERT INTO CiclosDeFirmas VALUES (1, 0, @p0); INSERT INTO " + Claves + " VALUES (1, 'F1'); UPDATE Subconjuntos SET SentenciaSQL = 'SELECT * FROM Historial', TipoFirma = 4, IdCicloDeFirmas = 1", TipodeCiclo))
		{
			Form.UpdateBarButtonItem.PerformClick();
			var Row = Form.SubsetGridControl.Rows[0];
			Assert.Equal("2024-01-02 3:04:05 PM", Row.Cells["F1_FechaVisto"].FormattedValue);
			Assert.Equal("2024-01-03 9:00:00 AM", Row.Cells["F1_FechaFirma"].FormattedValue);
		}
	}

	[Theory]
	[InlineData(0, "iAgendaSistema")]
	[InlineData(2, "Nocturna")]
	public void ScheduleOfCycleOrOfSystem(int ScheduleId, string Nombre)
	{
		using (var Form = Open("INSERT INTO ScheduleConfig VALUES (2, 'Nocturna'); INSERT INTO CiclosDeFirmas VALUES (1, @p0, 0); UPDATE Subconjuntos SET IdCicloDeFirmas = 1", ScheduleId))
		{
			Form.LoadScheduleConfiguration();
			// ScheduleId 0 expects the schedule named iAgendaSistema; 2 expects the inserted
			// Nocturna row.
			Assert.Equal(Nombre, Form.m_ScheduleConfigInfo.Nombre);
		}
	}
}
