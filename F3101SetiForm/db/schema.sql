-- Base de datos del programa (SQLite, a traves de stubs/MyOleDB).
CREATE TABLE F3101 (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    NroOperacion TEXT,
    FechaCreacion DATETIME,
    Raiz TEXT,
    Estado INTEGER DEFAULT 0,
    Listado INTEGER,
    NameComputer TEXT,
    TipoDocumentacion TEXT,
    NroTicketEntregaAdicional TEXT
);

CREATE TABLE FamiliasXF3101 (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    IdF3101 INTEGER REFERENCES F3101 (Id),
    Familia TEXT,
    Path TEXT,
    Estado INTEGER DEFAULT 0,
    FechaProcesado DATETIME,
    EsFinal INTEGER DEFAULT 0,
    Ticket TEXT,
    SizeFile INTEGER DEFAULT 0
);

CREATE TABLE LogError (
    Codigo INTEGER,
    Descripcion TEXT,
    IdFamilia INTEGER,
    FechaLog DATETIME
);

CREATE TABLE Listado (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    FechaInsert DATETIME
);
