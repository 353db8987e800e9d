using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace LORVAVEX.MINETRA.WinForms.eBOOK.Forms
{
	public partial class xEBC560013 : eBookGeneralRibbonForm
	{
		// Uso interno, necesario para exponer métodos/dataadapters de datos del módulo
		private void UpdateGridData()
		{
			if (bEnableEvents)
			{
				try
				{
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "LOADUPDATE" });
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SETSPLASHDESCRIPT", StrValue = "Actualizando contenido..." });
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SETPROGRAMMESSAGE", StrValue = "Validamos que no haya cambios por guardar..." });
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "UPDGRIDDATA" });
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SETSPLASHDESCRIPT", StrValue = "Cargando datos..." });

					//Si el suconjunto no tiene preguntas de filtro
					if (SubsetWinForms.HasFilterQuestions == false)
					{
						SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SETSPLASHDESCRIPT", StrValue = "Cargando los datos del subconjunto..." });

						SubsetWinForms.m_SubsetActualSQLStatement = SubsetActualSQLStatement;
						SubsetWinForms.LoadDataSourceCallBack();
					}

					m_ActualizaRegistro = false;
					//Se desactiva la bandera de la actualización del registro
				}
				catch (Exception ex)
				{
					//Se muestra la excepción
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "SHOWMESSAGEBOX", StrValue = string.Format("UpdateBarButtonItem_ItemClick: {0}", ex.Message) });
				}
				finally
				{
					System.Threading.Thread.Sleep(new Random(DateAndTime.Now.Millisecond).Next(500, 1000));
					SubsetWinForms.CallBack.FireEvent(new PROCNASA.BackgroundTask.CLS_BackgroundResponseInfo() { StepCustom = "FINISHED" });
				}
		}
		}

		private List<string> GetTargetAdresses(string ColumnName)
		{
			List<string> result = null;
			try
			{
				if (ColumnName is object && Operators.CompareString(ColumnName.Trim(), "", false) != 0)
				{
					List<string> Lista = new List<string>();

					if (m_Subset is object)
					{
						if (m_Subset.MultiSelect)
						{
							if (TempGridCheckMarksSelection is object)
							{
								if (TempGridCheckMarksSelection.SelectedCount > 0)
								{
									for (int i = 0; i < TempGridCheckMarksSelection.SelectedCount; i++)
										Lista.Add(((DataRowView)TempGridCheckMarksSelection.GetSelectedRow(i))[ColumnName].ToString().Trim());
								}
							}
						}
						else
						{
							Lista.Add(SubSetGridView.GetFocusedRowCellValue(ColumnName).ToString().Trim());
						}
					}
					result = Lista;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("EC560012.GetTargetAdresses: {0}", ex.Message));
			}
			return result;
		}

		// Carga los botones para los procesos de los subconjuntos
		public bool LoadProcessButtons(string ProgramName, string SectionName, int ConfigurationId, DevExpress.XtraBars.Ribbon.RibbonPageGroup ProcessRibbonPageGroup, DevExpress.Utils.ImageCollection LargeImageCollection)
		{
			bool result = default;

			try
			{
				// Se cargan los botones del programa, sección y configuración indicadas
				CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo SearchCriteria = new CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo();
				SearchCriteria.ProgramName = ProgramName;
				SearchCriteria.ProgramSectionName = SectionName;
				SearchCriteria.IdConfiguracion = ConfigurationId;

				CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button ButtonBL = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_Button();
				var ButtonsList = ButtonBL.FindBy(SearchCriteria);

				if (ButtonsList is object && ButtonsList.Count > 0)
				{
					ProcessesRibbonPageGroup.Visible = true;

					// Se cargan los botones encontrados
					int i = 0;
					foreach (var ButtonInfo in ButtonsList)
					{
						if (ButtonInfo is object && ButtonInfo.Id > 0)
						{
							int ImagesCount = LargeImageCollection.Images.Count;
							// Carga la imágen asociada al botón si no existe el archivo
							if (!System.IO.File.Exists(ButtonInfo.IconPath))
							{
								byte[] ImageBuffer = ButtonBL.DownloadIconImageFile(ButtonInfo.Id);
								if (ImageBuffer is object && ImageBuffer.Length > 0)
								{
									LargeImageCollection.AddImage(System.Drawing.Image.FromStream(new MemoryStream(ImageBuffer)));
								}
							}
							else
							{
								// Carga la imágen asociada al botón desde el archivo
								LargeImageCollection.AddImage(System.Drawing.Image.FromFile(ButtonInfo.IconPath));
							}

							// Crea el botón
							DevExpress.XtraBars.BarButtonItem ButtonItem = new DevExpress.XtraBars.BarButtonItem();
							ButtonItem.Caption = ButtonInfo.Prompt;
							ButtonItem.Description = ButtonInfo.Description;
							ButtonItem.Name = "Button" + Conversions.ToString(i);
							ButtonItem.LargeImageIndex = LargeImageCollection.Images.Count > ImagesCount ? LargeImageCollection.Images.Count - 1 : -1;
							ButtonItem.Tag = ButtonInfo;
							ButtonItem.Visibility = (DevExpress.XtraBars.BarItemVisibility)Conversions.ToInteger(Interaction.IIf(ButtonInfo.Enabled, DevExpress.XtraBars.BarItemVisibility.Always, DevExpress.XtraBars.BarItemVisibility.Never));

							// Agrega el botón al grupo indicado
							ProcessRibbonPageGroup.ItemLinks.Add(ButtonItem);
							ButtonItem.ItemClick += ProcessButtonItem_ItemClick;
						}
						// Aumenta el contador de botones
						i += 1;
					}
					result = true;
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}

			return result;
		}

		// Función que recibe los clicks de los botones de los procesos
		public void ProcessButtonItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			try
			{
				// Si el subconjunto es de edición en la grilla, entonces se manda guardar, ya que los botones de proceso pueden imprimir, actualizar datos, etc
				if (m_Subset is object && m_Subset.AllowEditOnGrid)
				{
					SetProgramMessage("Guardando la información en base de datos...");
					this.RibbonControl.Focus();
					SubsetWinForms.SaveData();
				}

				// Obtiene la información del botón seleccionado
				CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo ButtonClickedInfo = (CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo)((DevExpress.XtraBars.BarButtonItem)e.Item).Tag;

				// Si hay un objeto que desplega información asociada al subconjunto
				if (m_Subset is object)
				{
					// Carga los parámetros del proceso
					Hashtable ProcessParameters = new Hashtable();

					SetProgramMessage("Cargando los parametros...");
					var Parameters = (ButtonClickedInfo.ProcessType == CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.MINETRA_API_PROCESS || ButtonClickedInfo.ProcessType == CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo.eType.TG_API_PROCESS ? ButtonClickedInfo.ExeParameters.Trim().Split(' ') : ButtonClickedInfo.MinetraParameters.Trim().Split(' '));

					if (Parameters is object && Parameters.Count() > 0)
					{
						foreach (string Parameter in Parameters)
						{
							string ParameterName = Parameter;
							if (!string.IsNullOrEmpty(ParameterName))
							{
								switch (ParameterName.Trim().ToUpper())
								{
									case "&USR":
										{
											//*** SE ENVÍA EL USUARIO EN CUALQUIER CASO ***//
											ProcessParameters.Add(ParameterName, PROCNASA.GLOBAL.gUsuario.Login);
											break;
										}

									case "&PASS":
										{
											//*** SE ENVÍA LA CONTRASEÑA EN CUALQUIER CASO ***//
											ProcessParameters.Add(ParameterName, PROCNASA.GLOBAL.gUsuario.Password);
											break;
										}

									case "A1":
									case "A2":
										{
											ProcessParameters.Add(ParameterName, ParameterName);
											break;
										}

									case "&SESSIONID":
										{
											int SessionId = Conversions.ToInteger(new CoreFoundation.eBook.CLS_SESS_VARS().getSessionId());
											ProcessParameters.Add(ParameterName, SessionId);
											break;
										}

									default:
										{
											// Si uno de los parametros contiene el operador de asignación
											if (!ParameterName.Contains("="))
											{
												// Se trata de un parametro normal
												// se carga el valor según el nombre del parámetro
												string FirstChar = ParameterName.Substring(0, 1);
												// Se trata de un filtro
												if (Operators.CompareString(FirstChar, "$", false) == 0)
												{
													bool ParameterWithDollarSign = Strings.InStr(ParameterName, "$", CompareMethod.Binary) > 0;
													ParameterName = ParameterName.Replace("$", "");

													// se carga el valor del combo box correspondiente
													foreach (object FilterItem in FilterBar.ItemLinks)
													{
														if (typeof(SelectFilterBarEditItem).Equals(NewLateBinding.LateGet(FilterItem, null, "Item", new object[0], null, null, null).GetType()))
														{
															SelectFilterBarEditItem FilterEditItem = (SelectFilterBarEditItem)NewLateBinding.LateGet(FilterItem, null, "Item", new object[0], null, null, null);
															if (FilterEditItem.FieldName.ToUpper().Equals(ParameterName.ToUpper()))
															{
																ProcessParameters.Add(Interaction.IIf(ParameterWithDollarSign, string.Format("${0}", ParameterName), ParameterName), FilterEditItem.EditValue);
															}

															FilterEditItem = null;
														}
													}
												}
												else
												{
													// El parametro comienza con el signo de & y se buscara el campo en el datasource
													bool ParameterWithAmpersand = Strings.InStr(ParameterName, "&", CompareMethod.Binary) > 0;
													ParameterName = ParameterName.Replace("&", "");

													// se obtiene la informacion seleccionada del grid
													if (m_Subset.MultiSelect)
													{
														// Verifica solo si la columna existe en el datasource...
														if (!string.IsNullOrEmpty(ParameterName) && ((DataTable)SubsetGridControl.DataSource).Columns.Contains(ParameterName))
														{
															string ValuesSelected = "";
															// Obtiene la lista de ids seleccionados
															for (int i = 0; i < TempGridCheckMarksSelection.SelectedCount; i++)
															{
																var SelectedObject = (DataRowView)TempGridCheckMarksSelection.GetSelectedRow(i);

																// Si el objeto existe en la collección y la columna existe en el datasource
																if (!string.IsNullOrEmpty(ParameterName) && SelectedObject is object && SelectedObject.Row.Table.Columns.Contains(ParameterName) && Information.IsDBNull(SelectedObject[ParameterName]) == false)
																{
																	ValuesSelected = Conversions.ToString(Operators.ConcatenateObject(ValuesSelected, Interaction.IIf(string.IsNullOrEmpty(ValuesSelected), SelectedObject[ParameterName], string.Format(",{0}", SelectedObject[ParameterName]))));
																}
															}

															ProcessParameters.Add(Interaction.IIf(ParameterWithAmpersand, string.Format("&{0}", ParameterName), ParameterName), ValuesSelected);
														}
													}
													else
													{
														var RowSelected = SubSetGridView.GetFocusedDataRow(); // Obtiene la fila con el foco
																											  // Verifica solo si la columna existe en el datasource...
														if (!string.IsNullOrEmpty(ParameterName) && RowSelected is object && RowSelected.Table.Columns.Contains(ParameterName) && Information.IsDBNull(RowSelected[ParameterName]) == false)
														{
															ProcessParameters.Add(Interaction.IIf(ParameterWithAmpersand, string.Format("&{0}", ParameterName), ParameterName), RowSelected[ParameterName]);
														}
													}
												}
											}
											else
											{
												// Se trata de un parámetro de tipo fijo
												string[] Vars = Strings.Split(ParameterName, ";");
												if (Vars is object && Vars.Count() > 0)
												{
													foreach (var ParameterItem in Vars.Where(Item => Item.Contains("=")))
													{
														string Par = ParameterItem.Substring(0, Strings.InStr(ParameterItem, "=", CompareMethod.Binary) - 1);
														string Value = ParameterItem.Substring(Strings.InStr(ParameterItem, "=", CompareMethod.Binary));
														if (!string.IsNullOrEmpty(Value))
														{
															// Se trata de un parametro que debe buscarse en el datasource
															bool ParameterWithAmpersand = Strings.InStr(Value, "&", CompareMethod.Binary) > 0;
															Value = Value.Replace("&", "");

															// se obtiene la informacion seleccionada del grid
															if (m_Subset.MultiSelect)
															{
																string ValuesSelected = "";
																// Obtiene la lista de ids seleccionados
																for (int i = 0; i < TempGridCheckMarksSelection.SelectedCount; i++)
																{
																	var SelectedObject = (DataRowView)TempGridCheckMarksSelection.GetSelectedRow(i);

																	// Si el objeto existe en la collección y la columna existe en el datasource
																	if (!string.IsNullOrEmpty(Value) && SelectedObject is object && SelectedObject.Row.Table.Columns.Contains(Value) && Information.IsDBNull(SelectedObject[Value]) == false)
																	{
																		// Si la columna viene vacia...
																		if (string.IsNullOrWhiteSpace(Conversions.ToString(SelectedObject[Value])))
																			return;
																		ValuesSelected = Conversions.ToString(Operators.ConcatenateObject(ValuesSelected, Interaction.IIf(string.IsNullOrEmpty(ValuesSelected), SelectedObject[Value], string.Format(",{0}", SelectedObject[Value]))));
																	}
																}

																if (!string.IsNullOrWhiteSpace(ValuesSelected))
																{
																	ProcessParameters.Add(Par, ValuesSelected);
																}
																else
																	return;
															}
															else
															{
																var RowSelected = SubSetGridView.GetFocusedDataRow(); // Obtiene la fila con el foco
																													  // Si no se encontró la columna...
																													  // Busca el campo en el resto de las columnas
																if (!string.IsNullOrEmpty(Value) && RowSelected is object)
																{
																	if (RowSelected.Table.Columns.Contains(Value) && Information.IsDBNull(RowSelected[Value]) == false)
																		ProcessParameters.Add(Par, RowSelected[Value]);
																	else
																	{
																		var MyGridColumn = SubSetGridView.Columns.ToList().Find(delegate (DevExpress.XtraGrid.Columns.GridColumn Column)
																		{
																			return Column.FieldName.Equals(Value);
																		});
																		if (MyGridColumn is object && RowSelected.Table.Columns.Contains(MyGridColumn.FieldName) && Information.IsDBNull(RowSelected[MyGridColumn.FieldName]) == false)
																		{
																			ProcessParameters.Add(Par, RowSelected[MyGridColumn.FieldName]);
																		}
																	}
																}
																else if (!ParameterWithAmpersand)
																{
																	ProcessParameters.Add(Par, Value);
																}
															}
														}
													}
												}
											}

											break;
										}
								}
							}
						}
					}

					// Ejecuta el proceso
					var PX = new CLS_Process();
					PX.ExecuteProcess(ButtonClickedInfo, ProcessParameters);
					SetProgramMessage("Cargando datos...");
					// Se actualiza siempre y cuando el subconjunto no tenga preguntas de filtro
					if (SubsetWinForms.HasFilterQuestions == false)
					{
						SetProgramMessage("Cargando los datos del subconjunto...");
						// Recupera la lista de procesos del subconjunto
						if (m_Subset.Processes is object && m_Subset.Processes.Count > 0)
						{
							foreach (CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_SubsetProcessInfo SubsetProcessInfo in m_Subset.Processes)
							{
								// Si hay un registro con el nombre del proceso seleccionado y si
								// actualizar el subconjunto es verdadero entonces se actualiza el registro
								if (Operators.CompareString(SubsetProcessInfo.ProcessName, ButtonClickedInfo.Prompt, false) == 0 && SubsetProcessInfo.UpdateAfterExecution)
								{
									UpdateBarButtonItem.PerformClick();
								}
							}
						}
						else
						{
							UpdateBarButtonItem.PerformClick();
						}
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(string.Format("ProcessButtonItem_ItemClick: {0}", ex.Message));
			}
			finally
			{
				SetProgramMessage("");
				if (m_Subset is object && m_Subset.MultiSelect)
					TempGridCheckMarksSelection.ClearSelection();
				this.Cursor = Cursors.Default;
			}
		}

		// Envía correos de notificación de manera automática
		private void EnviaCorreo(int Document_ID, string E_mail)
		{
			try
			{
				List<string> PendientesSend = new List<string>();
				PendientesSend.Add(E_mail);
				var MailTemplateInfo = WinForms.Common.Classes.CLS_Email.GetOrEditEmailTemplateConfig(m_Subset.EmailTemplate);
				if (MailTemplateInfo is null)
				{
					return;
				}

				using (var MailTemplateForm = new WinForms.eBook.Forms.xFrmMailTemplate())
				{
					// campos de edición de configuración de correo (valores default)
					MailTemplateForm.SenderEmailAddress = MailTemplateInfo.EmailSender;
					if (Operators.CompareString(MailTemplateForm.SenderEmailAddress.Trim(), "", false) != 0)
					{
						// Si es una configuración previamente conocid,  entonces
						// se bloquea el campo de correo para evitar que el usuario edite la información
						MailTemplateForm.EmailTextEdit.Properties.ReadOnly = true;
					}
					MailTemplateForm.DocumentId = Document_ID;
					MailTemplateForm.IdMailTemplate = MailTemplateInfo.Id;
					MailTemplateForm.EmailBody = MailTemplateInfo.Body;
					MailTemplateForm.DisplayName = MailTemplateInfo.DisplayName;
					MailTemplateForm.SenderEmailAddress = MailTemplateInfo.EmailSender;
					MailTemplateForm.Subject = MailTemplateInfo.Subject;
					MailTemplateForm.DisplaySaveButton = false;
					MailTemplateForm.IntegradorId = 0;
					// Muestra la forma de correo
					MailTemplateInfo = WinForms.Common.Classes.CLS_Email.ShowAndEditEmailTemplateConfig(MailTemplateInfo, Document_ID, PendientesSend, 0);
					if (MailTemplateInfo is object)
					{
						var ConfigBL = new CoreFoundation.Estuder.BusinessLayer.CLS_ClientConfiguration();
						var ConfigInfo = ConfigBL.GetConfig();

						PROCNASA.BusinessLayer.CLS_Email.SendEmailMessage(ConfigInfo.SmtpServer, ConfigInfo.SmtpPort, ConfigInfo.SmtpLogin, ConfigInfo.SmtpPass, MailTemplateInfo.EmailSender, MailTemplateInfo.DisplayName, MailTemplateInfo.Destinatarios, MailTemplateInfo.Subject, MailTemplateInfo.Body, false, true, MailTemplateInfo.FilesPath, ConfigInfo.SmtpSSL);
					}
				}
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}

		private int[] GetSelectedIds(DevExpress.XtraGrid.Columns.GridColumn Column, string boton = "")
		{
			if (m_Subset.MultiSelect)
			{
				if (TempGridCheckMarksSelection.SelectedCount > 0)
				{
					int[] SelectedIds = new int[TempGridCheckMarksSelection.SelectedCount];

					// Obtiene la lista de ids seleccionados
					for (int i = 0; i < TempGridCheckMarksSelection.SelectedCount; i++)
					{
						SelectedIds[i] = Conversions.ToInteger(((DataRowView)TempGridCheckMarksSelection.GetSelectedRow(i))[Column.FieldName]);
						if (m_Subset.IdCicloDeFirmas > 0)
						{
							try
							{
								VerificaDocPendSustitucion((DataRowView)TempGridCheckMarksSelection.GetSelectedRow(i), boton);
							}
							catch (Exception ex)
							{
								throw new Exception(ex.Message);
							}
						}
					}

					return SelectedIds;
				}
				else
					return null;
			}
			else
			{
				var SelectedIds = new[] { Conversions.ToInteger(SubSetGridView.GetFocusedRowCellValue(Column)) };

				return SelectedIds;
			}
		}

		// Actualiza los datos del subconjunto
		private void UpdateSubsetGridView()
		{
			SubSetGridView.Columns.Clear();
			SubSetGridView.GridControl.DataSource = SubsetDataTable;
			SubSetGridView.PopulateColumns();
		}

		// Actualiza el dataset con los mensajes generados del proceso de firma
		private void SubsetMessageAdd(DevExpress.XtraGrid.Columns.GridColumn ColumnId, DataTable Mensajes)
		{
			foreach (DataRow Mensaje in Mensajes.Rows)
			{
				var ObjectFound = SubsetDataTable.Select(string.Format("{0} = '{1}'", ColumnId.FieldName, Mensaje["Id"]));
				if (ObjectFound is object && ObjectFound.Length > 0)
				{
					ObjectFound[0].BeginEdit();
					ObjectFound[0]["Mensaje"] = Mensaje["Mensaje"];
					ObjectFound[0].EndEdit();
				}
			}
		}

		/// <summary>
	  /// Carga la configuración del horario de envío de correos electrónicos
	  /// </summary>
		public void LoadScheduleConfiguration()
		{
			if (m_ScheduleConfigInfo is null)
			{
				var Config = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_ScheduleConfigBAL();
				if (m_CicloFirmasInfo is object && m_CicloFirmasInfo.ScheduleId > 0)
				{
					m_ScheduleConfigInfo = Config.GetScheduleConfig(m_CicloFirmasInfo.ScheduleId);
				}
				else
				{
					m_ScheduleConfigInfo = Config.GetScheduleConfig("iAgendaSistema");
				}
			}
		}

		/// <summary>
	  /// Función que permitirá establecer el formato adecuado a las columnas del historial de firmas del subconjunto activo
	  /// </summary>
		public void setDefaultHistorialFirmas()
		{
			try
			{
				var GruposFirmantesBAL = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_GruposFirmantesBAL();
				var PasoFlujoBAL = new CoreFoundation.eBook.BusinessLayer.InternalBooks.CLS_PasosFlujoDeTrabajoBAL();
				if (m_TipoFirma == 4)
				{
					SubSetGridView.BestFitColumns();
					DataTable dtGruposFirmantes = m_CicloFirmasInfo.TipodeCiclo == CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_CicloDeFirmasInfo.eTipoDeCiclo.FLUJO_TRABAJO ? PasoFlujoBAL.GetEntityObject_dt(m_CicloFirmasInfo.Id) : GruposFirmantesBAL.GetEntityObjects(m_CicloFirmasInfo.Id);
					if (dtGruposFirmantes is object)
					{
						string strClave = string.Empty;
						foreach (DataRow row in dtGruposFirmantes.Rows)
						{
							strClave = Conversions.ToString(row[m_CicloFirmasInfo.TipodeCiclo == CoreFoundation.eBook.EntityObjects.InternalBooks.CLS_CicloDeFirmasInfo.eTipoDeCiclo.FLUJO_TRABAJO ? "ClavePaso" : "Clave"]);
							SubSetGridView.Columns[strClave + "_FechaVisto"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
							SubSetGridView.Columns[strClave + "_FechaVisto"].DisplayFormat.FormatString = "yyyy-MM-dd h:mm:ss tt";
							SubSetGridView.Columns[strClave + "_FechaFirma"].DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
							SubSetGridView.Columns[strClave + "_FechaFirma"].DisplayFormat.FormatString = "yyyy-MM-dd h:mm:ss tt";
						}

						Application.DoEvents();
					}
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
