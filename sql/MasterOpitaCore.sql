-- Schema of the MasterOpitaCore data store, read by prc_traeragencia and prc_traermunicipio.
CREATE TABLE [Agencia] (
  [AgenciaID]     smallint     NOT NULL PRIMARY KEY,
  [AgenciaNombre] nvarchar(100) NOT NULL
);

CREATE TABLE [Municipio] (
  [PaisID]                nvarchar(10)  NOT NULL,
  [DepartamentoID]        nvarchar(10)  NOT NULL,
  [MunicipioID]           nvarchar(10)  NOT NULL,
  [MunicipioDepartamento] nvarchar(100) NOT NULL,
  PRIMARY KEY ([PaisID], [DepartamentoID], [MunicipioID])
);
