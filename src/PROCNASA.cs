using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Mail;

namespace PROCNASA
{
	public class CLS_UsuarioInfo
	{
		public string Login, Password;
	}

	public static class GLOBAL
	{
		// Usuario de la sesión
		public static CLS_UsuarioInfo gUsuario = new CLS_UsuarioInfo();
	}
}

namespace PROCNASA.BackgroundTask
{
	public class CLS_BackgroundResponseInfo
	{
		public string StepCustom, StrValue;
	}

	// Avisa a la forma de cada paso de una tarea
	public class CLS_BackgroundCallBack
	{
		public event Action<CLS_BackgroundResponseInfo> Response;
		public void FireEvent(CLS_BackgroundResponseInfo Info) => Response?.Invoke(Info);
	}
}

namespace PROCNASA.BusinessLayer
{
	public static class CLS_Email
	{
		// Envía un correo por el servidor SMTP indicado; adjunta los archivos cuando AttachFiles es verdadero
		public static void SendEmailMessage(string SmtpServer, int SmtpPort, string SmtpLogin, string SmtpPass, string Sender, string DisplayName, List<string> Destinatarios, string Subject, string Body, bool IsBodyHtml, bool AttachFiles, List<string> FilesPath, bool EnableSsl)
		{
			using (var Message = new MailMessage { From = new MailAddress(Sender, DisplayName), Subject = Subject, Body = Body, IsBodyHtml = IsBodyHtml })
			using (var Client = new SmtpClient(SmtpServer, SmtpPort) { EnableSsl = EnableSsl, Credentials = new NetworkCredential(SmtpLogin, SmtpPass) })
			{
				Destinatarios.ForEach(Message.To.Add);
				if (AttachFiles)
					FilesPath.ForEach(FilePath => Message.Attachments.Add(new Attachment(FilePath)));
				Client.Send(Message);
			}
		}
	}
}
