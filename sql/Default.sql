-- Schema of the Default data store, read by dp_asuntotipo.
CREATE TABLE [Asunto] (
  [AsuntoID]   uniqueidentifier NOT NULL PRIMARY KEY,
  [AsuntoTipo] nchar(1)         NOT NULL
);

CREATE TABLE [AsuntoTipo] (
  [AsuntoID]      uniqueidentifier NOT NULL,
  [AsuntoTipoID]  uniqueidentifier NOT NULL,
  [AsuntoTipoNom] nvarchar(100)    NOT NULL,
  PRIMARY KEY ([AsuntoID], [AsuntoTipoID])
);
