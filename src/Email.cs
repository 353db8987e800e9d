/*
 * Loads a stored email template by name and lets the user review it in a modal window before
 * sending. GetOrEditEmailTemplateConfig builds the template object, ShowAndEditEmailTemplateConfig
 * pre-fills xFrmMailTemplate with it and writes the edited text back into that same object on
 * Aceptar, and the window exposes its text boxes as string properties.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LORVAVEX.MINETRA.CoreFoundation;

namespace LORVAVEX.MINETRA.WinForms.Common.Classes
{
	public class CLS_EmailTemplateInfo
	{
		public int Id;
		public string EmailSender, DisplayName, Subject, Body;
		public List<string> Destinatarios = new List<string>(), FilesPath;
	}

	public static class CLS_Email
	{
		// Plantilla de correo guardada con el nombre indicado; los archivos adjuntos van separados por comas
		public static CLS_EmailTemplateInfo GetOrEditEmailTemplateConfig(string TemplateName)
		{
			// Null when no template has this name; "a.pdf,,b.pdf" gives two paths, and
			// Destinatarios keeps its empty initial list.
			return CLS_DataBase.GetDataTable("SELECT * FROM EmailTemplates WHERE Nombre = @p0", TemplateName).Rows.Cast<System.Data.DataRow>().Select(Row => new CLS_EmailTemplateInfo
			{
				Id = System.Convert.ToInt32(Row["Id"]),
				EmailSender = Row["EmailSender"].ToString(),
				DisplayName = Row["DisplayName"].ToString(),
				Subject = Row["Subject"].ToString(),
				Body = Row["Body"].ToString(),
				FilesPath = Row["FilesPath"].ToString().Split(new[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries).ToList()
			}).FirstOrDefault();
		}

		// Muestra la plantilla para editarla: Aceptar la devuelve editada con los destinatarios, Cancelar devuelve null
		public static CLS_EmailTemplateInfo ShowAndEditEmailTemplateConfig(CLS_EmailTemplateInfo Template, int DocumentId, List<string> Destinatarios, int IntegradorId)
		{
			using (var Forma = new eBook.Forms.xFrmMailTemplate { SenderEmailAddress = Template.EmailSender, Subject = Template.Subject, EmailBody = Template.Body, DisplayName = Template.DisplayName, IdMailTemplate = Template.Id, DocumentId = DocumentId, IntegradorId = IntegradorId })
			{
				if (Forma.ShowDialog() != DialogResult.OK)
					return null;
				// The passed object itself is changed and returned, and DisplayName is not read
				// back; Cancel leaves it as it was.
				Template.EmailSender = Forma.SenderEmailAddress;
				Template.Subject = Forma.Subject;
				Template.Body = Forma.EmailBody;
				Template.Destinatarios = Destinatarios;
				return Template;
			}
		}
	}
}

namespace LORVAVEX.MINETRA.WinForms.eBook.Forms
{
	// Forma para revisar el correo antes de enviarlo
	public class xFrmMailTemplate : Form
	{
		internal DevExpress.XtraEditors.TextEdit EmailTextEdit = new DevExpress.XtraEditors.TextEdit { Dock = DockStyle.Top };
		internal TextBox SubjectTextBox = new TextBox { Dock = DockStyle.Top };
		internal TextBox BodyTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true };
		public int DocumentId, IdMailTemplate, IntegradorId;
		public string DisplayName;
		public bool DisplaySaveButton;

		public xFrmMailTemplate()
		{
			Text = "Correo";
			var ButtonsPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
			// Right-to-left flow puts Cancelar, added first, at the right edge; each button's
			// DialogResult closes the dialog with that result.
			ButtonsPanel.Controls.Add(new Button { Text = "Cancelar", DialogResult = DialogResult.Cancel });
			ButtonsPanel.Controls.Add(new Button { Text = "Aceptar", DialogResult = DialogResult.OK });
			// The body, first in the collection, is docked last and fills what remains; the sender
			// box is docked before the subject so it sits above it.
			Controls.AddRange(new Control[] { BodyTextBox, SubjectTextBox, EmailTextEdit, ButtonsPanel });
		}

		public string SenderEmailAddress { get => EmailTextEdit.Text; set => EmailTextEdit.Text = value; }
		public string Subject { get => SubjectTextBox.Text; set => SubjectTextBox.Text = value; }
		public string EmailBody { get => BodyTextBox.Text; set => BodyTextBox.Text = value; }
	}
}
