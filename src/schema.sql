-- Esquema de eBook (SQLite), con el ejemplo del README
CREATE TABLE Subconjuntos (Id INTEGER PRIMARY KEY, Nombre TEXT, SentenciaSQL TEXT, MultiSelect BOOLEAN DEFAULT 0, AllowEditOnGrid BOOLEAN DEFAULT 0, CamposFiltro TEXT DEFAULT '', EmailTemplate TEXT DEFAULT '', IdCicloDeFirmas INTEGER DEFAULT 0, TipoFirma INTEGER DEFAULT 0);
CREATE TABLE SubconjuntoProcesos (IdSubconjunto INTEGER, ProcessName TEXT, UpdateAfterExecution BOOLEAN);
CREATE TABLE Botones (Id INTEGER PRIMARY KEY, ProgramName TEXT, ProgramSectionName TEXT, IdConfiguracion INTEGER, Orden INTEGER DEFAULT 0, Prompt TEXT, Description TEXT DEFAULT '', IconPath TEXT DEFAULT '', Icono BLOB, Enabled BOOLEAN DEFAULT 1, ProcessType INTEGER DEFAULT 0, ExePath TEXT, ExeParameters TEXT DEFAULT '', MinetraParameters TEXT DEFAULT '');
CREATE TABLE Sesiones (Id INTEGER PRIMARY KEY, Login TEXT, Inicio DATETIME DEFAULT CURRENT_TIMESTAMP);
CREATE TABLE CiclosDeFirmas (Id INTEGER PRIMARY KEY, ScheduleId INTEGER DEFAULT 0, TipodeCiclo INTEGER DEFAULT 0);
CREATE TABLE GruposFirmantes (Id INTEGER PRIMARY KEY, IdCiclo INTEGER, Clave TEXT);
CREATE TABLE PasosFlujoDeTrabajo (Id INTEGER PRIMARY KEY, IdCiclo INTEGER, ClavePaso TEXT);
CREATE TABLE ScheduleConfig (Id INTEGER PRIMARY KEY, Nombre TEXT);
CREATE TABLE EmailTemplates (Id INTEGER PRIMARY KEY, Nombre TEXT, EmailSender TEXT, DisplayName TEXT, Subject TEXT, Body TEXT, FilesPath TEXT DEFAULT '');
CREATE TABLE ClientConfiguration (SmtpServer TEXT, SmtpPort INTEGER, SmtpLogin TEXT, SmtpPass TEXT, SmtpSSL BOOLEAN);
INSERT INTO ScheduleConfig (Id, Nombre) VALUES (1, 'iAgendaSistema');
INSERT INTO ClientConfiguration VALUES ('localhost', 25, '', '', 0);

-- Ejemplo: subconjunto 1 sobre Documentos con un botón que muestra sus parámetros
CREATE TABLE Documentos (Id INTEGER PRIMARY KEY, Nombre TEXT, Correo TEXT);
INSERT INTO Documentos (Nombre, Correo) VALUES ('Contrato', 'ana@ejemplo.mx'), ('Factura', 'luis@ejemplo.mx'), ('Recibo', 'eva@ejemplo.mx');
INSERT INTO Subconjuntos (Id, Nombre, SentenciaSQL, EmailTemplate) VALUES (1, 'Documentos', 'SELECT * FROM Documentos', 'Notificacion');
INSERT INTO EmailTemplates (Nombre, EmailSender, DisplayName, Subject, Body) VALUES ('Notificacion', 'ebook@ejemplo.mx', 'eBook', 'Documento', 'Tiene un documento por revisar.');
INSERT INTO Botones (ProgramName, ProgramSectionName, IdConfiguracion, Prompt, Description, ExePath, ExeParameters) VALUES ('xEBC560013', 'Documentos', 1, 'Mostrar', 'Escribe los parámetros del documento', '/bin/echo', '&USR &Id DOC=&Nombre');
