// Stand-in for the runtime's application context (GeneXus.Application), written from its
// callers in src/: it keeps the data stores of one caller, opened on first use, and closes them.
// Each call and each submitted procedure has a context of its own, used on one thread.
using System;
using System.Collections.Generic;
using GeneXus.Data;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      short Gx_err { get; set; }
      System.Web.HttpContext HttpContext { get; }
      IGxDataStore GetDataStore( string name );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      void CloseConnections( );
   }

   public class GxContext : IGxContext
   {
      // Store names are matched without regard to case: the procedures say "MasterOpitaCore",
      // their cursor helpers "MASTEROPITACORE".
      private readonly Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>(StringComparer.OrdinalIgnoreCase);

      public short Gx_err { get; set; }

      public System.Web.HttpContext HttpContext
      {
         get { return System.Web.HttpContext.Current; }
      }

      public IGxDataStore GetDataStore( string name )
      {
         GxDataStore dataStore;
         if ( ! dataStores.TryGetValue(name, out dataStore) )
         {
            dataStore = new GxDataStore(name);
            dataStores.Add(name, dataStore);
         }
         return dataStore;
      }

      // There are no web themes in this back end.
      public void SetDefaultTheme( string theme )
      {
      }

      // A submitted procedure gets a context of its own; the settings it reads are the exe's.
      public void SetSubmitInitialConfig( IGxContext context )
      {
      }

      public void CloseConnections( )
      {
         foreach ( GxDataStore dataStore in dataStores.Values )
         {
            dataStore.Close();
         }
      }
   }
}
