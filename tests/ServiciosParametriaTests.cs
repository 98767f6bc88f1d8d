/*
 * Runs the service end to end. ServiceFixture builds two SQLite stores from the sql/ scripts,
 * points the config at them, picks a free loopback port and opens the host once. xUnit gives that
 * one fixture to every test in ServiciosParametriaTests. Each test calls an endpoint over HTTP and
 * pulls one member's values out of the JSON in answer order, so the assertions check both the rows
 * and their sort.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.ServiceModel.Web;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using Xunit;

// The service opened as the start opens it, on a loopback port, over SQLite files made from
// the schema scripts in sql/ and filled with a few rows.
public class ServiceFixture : IDisposable
{
   /// <summary>
   /// A new Guid names the folder, so separate runs share no files.
   /// </summary>
   public readonly string Folder = Path.Combine(Path.GetTempPath(), "pqrsf-tests-" + Guid.NewGuid());
   public readonly string MasterOpitaCoreFile;
   public readonly HttpClient Client = new HttpClient();
   private readonly WebServiceHost host;

   public ServiceFixture( )
   {
      Directory.CreateDirectory(Folder);
      // Rows are inserted out of order (agencies 3, 1, 2), so the tests pass only if the service
      // sorts them. Values are positional, as Insert requires.
      MasterOpitaCoreFile = MakeDatabase("MasterOpitaCore", connection =>
      {
         Insert(connection, "Agencia", 3, "Sur");
         Insert(connection, "Agencia", 1, "Centro");
         Insert(connection, "Agencia", 2, "Norte");
         Insert(connection, "Municipio", "CO", "73", "001", "Ibague - Tolima");
         Insert(connection, "Municipio", "CO", "05", "002", "Envigado - Antioquia");
         Insert(connection, "Municipio", "AR", "01", "009", "Rosario - Santa Fe");
         Insert(connection, "Municipio", "CO", "05", "001", "Medellin - Antioquia");
      });
      SetSetting("Connection-MasterOpitaCore-Datasource", MasterOpitaCoreFile);
      SetSetting("Connection-Default-Datasource", MakeDatabase("Default", connection =>
      {
         // Asunto Id(4) has an empty type, for the blank-filter test. AsuntoTipo Id(16) points at
         // Asunto Id(9), which has no row.
         Insert(connection, "Asunto", Id(2), "P");
         Insert(connection, "Asunto", Id(1), "P");
         Insert(connection, "Asunto", Id(3), "Q");
         Insert(connection, "Asunto", Id(4), "");
         Insert(connection, "AsuntoTipo", Id(2), Id(12), "Queja");
         Insert(connection, "AsuntoTipo", Id(2), Id(11), "Peticion");
         Insert(connection, "AsuntoTipo", Id(1), Id(13), "Reclamo");
         Insert(connection, "AsuntoTipo", Id(3), Id(14), "Sugerencia");
         Insert(connection, "AsuntoTipo", Id(4), Id(15), "Sin tipo");
         Insert(connection, "AsuntoTipo", Id(9), Id(16), "Huerfano");
      }));
      // Port 0 lets the OS pick a free port. The probe stops at once so the host can bind that
      // number.
      TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
      probe.Start();
      int port = ((IPEndPoint)probe.LocalEndpoint).Port;
      probe.Stop();
      // The trailing slash makes relative paths such as "TraerAgencias/" go after
      // ServiciosParametria/ instead of replacing it.
      Client.BaseAddress = new Uri("http://localhost:" + port + "/PQRSF_Back/ServiciosParametria/");
      host = Program.Open(new Uri("http://localhost:" + port + "/PQRSF_Back/"));
   }

   public static string Id( int n )
   {
      // Puts n in the first four bytes and zeroes the rest. For example, Id(13) is
      // "0000000d-0000-0000-0000-000000000000", so the ids compare as text in the order of n.
      return new Guid(n, 0, 0, new byte[8]).ToString();
   }

   // Written before anything reads the settings, into the config of the process running the tests.
   private static void SetSetting( string key , string value )
   {
      Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      config.AppSettings.Settings.Remove(key);
      config.AppSettings.Settings.Add(key, value);
      config.Save();
   }

   private string MakeDatabase( string store , Action<SqliteConnection> fill )
   {
      // Opened without FailIfMissing, this creates the file, unlike the service's data store.
      string file = Path.Combine(Folder, store + ".db");
      using ( SqliteConnection connection = new SqliteConnection("Data Source=" + file) )
      {
         connection.Open();
         using ( SqliteCommand command = connection.CreateCommand() )
         {
            // The script is read from sql/<store>.sql beside the test binaries, so it must be
            // copied to the output folder.
            command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "sql", store + ".sql"));
            command.ExecuteNonQuery();
         }
         fill(connection);
      }
      return file;
   }

   private static void Insert( SqliteConnection connection , string table , params object[] values )
   {
      using ( SqliteCommand command = connection.CreateCommand() )
      {
         // For ("Agencia", 3, "Sur"), this runs INSERT INTO [Agencia] VALUES (@p0, @p1) with @p0 =
         // 3 and @p1 = "Sur".
         command.CommandText = "INSERT INTO [" + table + "] VALUES (" + string.Join(", ", values.Select(( v , i ) => "@p" + i)) + ")";
         for ( int i = 0 ; i < values.Length ; i++ )
         {
            command.Parameters.AddWithValue("@p" + i, values[i]);
         }
         command.ExecuteNonQuery();
      }
   }

   public void Dispose( )
   {
      host.Close();
      Client.Dispose();
      Directory.Delete(Folder, true);
   }
}

/// <summary>
/// All tests here share one fixture, and xUnit runs one class's tests one at a time, which lets a
/// test move a store file away briefly.
/// </summary>
public class ServiciosParametriaTests : IClassFixture<ServiceFixture>
{
   private readonly ServiceFixture service;

   public ServiciosParametriaTests( ServiceFixture service )
   {
      this.service = service;
   }

   // The values of one item in every record of the answer, in order.
   private string[] Get( string path , string item , HttpStatusCode expected = HttpStatusCode.OK )
   {
      HttpResponseMessage response = service.Client.GetAsync(path).Result;
      string body = response.Content.ReadAsStringAsync().Result;
      Assert.True(expected == response.StatusCode, response.StatusCode + ": " + body);
      // Captures the text after "item": up to the next quote, comma or brace, skipping an opening
      // quote. For {"AgenciaID":1,"AgenciaNombre":"Centro"}, this gives "1" and "Centro"; a JSON
      // null gives "null".
      return Regex.Matches(body, "\"" + item + "\":\"?([^\",}]*)").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
   }

   [Fact]
   public void TraerMunicipiosListsEveryMunicipioByPaisDepartamentoMunicipio( )
   {
      // AR sorts before CO; within CO, 05 comes before 73 and 001 before 002.
      Assert.Equal(new[] { "009", "001", "002", "001" }, Get("TraerMunicipios/", "MunicipioID"));
      Assert.Equal(new[] { "Rosario - Santa Fe", "Medellin - Antioquia", "Envigado - Antioquia", "Ibague - Tolima" }, Get("TraerMunicipios/", "MunicipioDepartamento"));
   }

   [Fact]
   public void TraerAgenciasListsEveryAgencyByAgenciaID( )
   {
      Assert.Equal(new[] { "1", "2", "3" }, Get("TraerAgencias/", "AgenciaID"));
      Assert.Equal(new[] { "Centro", "Norte", "Sur" }, Get("TraerAgencias/", "AgenciaNombre"));
   }

   [Fact]
   public void TraerAsuntoTiposFiltersByTheSubjectsType( )
   {
      // Types of subjects of type P, by AsuntoID then AsuntoTipoID; the one whose AsuntoID has
      // no Asunto row is left out.
      Assert.Equal(new[] { ServiceFixture.Id(13), ServiceFixture.Id(11), ServiceFixture.Id(12) }, Get("TraerAsuntoTipos/?AsuntoTipo=P", "AsuntoTipoID"));
      Assert.Equal(new[] { "Reclamo", "Peticion", "Queja" }, Get("TraerAsuntoTipos/?AsuntoTipo=P", "AsuntoTipoNom"));
   }

   [Fact]
   public void TraerAsuntoTiposWithABlankFilterKeepsOnlySubjectsOfBlankType( )
   {
      // The branch that binds no parameter: a blank or spaces-only filter.
      Assert.Equal(new[] { "Sin tipo" }, Get("TraerAsuntoTipos/?AsuntoTipo=", "AsuntoTipoNom"));
      Assert.Equal(new[] { "Sin tipo" }, Get("TraerAsuntoTipos/?AsuntoTipo=%20", "AsuntoTipoNom"));
   }

   [Fact]
   public void ADataStoreThatCannotBeOpenedGivesServerError( )
   {
      // The file is taken away for this call alone; it is not made anew as an empty database.
      string away = service.MasterOpitaCoreFile + ".away";
      // The file is moved rather than deleted, so the finally block can restore it for the other
      // tests.
      File.Move(service.MasterOpitaCoreFile, away);
      try
      {
         Assert.Equal(new[] { "null" }, Get("TraerAgencias/", "gxep_traeragenciasResult", HttpStatusCode.InternalServerError));
         Assert.False(File.Exists(service.MasterOpitaCoreFile));
      }
      finally
      {
         File.Move(away, service.MasterOpitaCoreFile);
      }
   }
}
