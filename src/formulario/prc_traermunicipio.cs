/*
 * Reads all rows of the Municipio table from the MasterOpitaCore data store and returns them as a
 * collection of SDT_Municipio items, each holding the municipality ID and its
 * MunicipioDepartamento text. prc_traermunicipio owns the run: initialize attaches a
 * DataStoreProvider to the helper prc_traermunicipio__masteropitacore and to four one-slot string
 * buffers, executePrivate loops over the cursor and turns each buffered row into an item, and
 * cleanup finishes. The helper holds the SELECT and fills the buffers from each fetched row. The
 * buffer order in initialize, the buf indexes in getResults and the SELECT column order must all
 * line up.
 */
using System;
using System.Threading;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs.pqrsf_back.formulario
{
   public class prc_traermunicipio : GXProcedure
   {
      /// <summary>
      /// Used when the procedure runs on its own: it creates and loads its own context, and IsMain
      /// true lets cleanup close the connections afterwards.
      /// </summary>
      public prc_traermunicipio( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Carmine");
      }

      /// <summary>
      /// Used when another object calls this procedure: the caller's context is shared, and IsMain
      /// false keeps cleanup from closing its connections.
      /// </summary>
      public prc_traermunicipio( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> aP0_SDT_Municipios )
      {
         this.AV9SDT_Municipios = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio>( context, "SDT_Municipio", "PQRSF_Back") ;
         // initialize replaces AV9SDT_Municipios with a fresh empty collection, so each run starts
         // with no entries.
         initialize();
         executePrivate();
         aP0_SDT_Municipios=this.AV9SDT_Municipios;
      }

      /// <summary>
      /// Wraps execute and returns the collection directly.
      /// </summary>
      public GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> executeUdp( )
      {
         execute(out aP0_SDT_Municipios);
         return AV9SDT_Municipios ;
      }

      public void executeSubmit( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> aP0_SDT_Municipios )
      {
         prc_traermunicipio objprc_traermunicipio;
         objprc_traermunicipio = new prc_traermunicipio();
         objprc_traermunicipio.AV9SDT_Municipios = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio>( context, "SDT_Municipio", "PQRSF_Back") ;
         objprc_traermunicipio.context.SetSubmitInitialConfig(context);
         objprc_traermunicipio.initialize();
         // Queues a separate instance, built with its own context and configured from this one,
         // onto the thread pool, carrying the current culture over to the worker thread.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)), objprc_traermunicipio);
         aP0_SDT_Municipios=this.AV9SDT_Municipios;
      }

      /// <summary>
      /// Worker entry: exceptions are logged to the event log under "Design" and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prc_traermunicipio)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P000D2 */
         pr_masteropitacore.execute(0);
         // Rows are pulled one at a time with readNext until getStatus returns 101, which the loop
         // treats as the end of data. With no rows, the loop body never runs and the collection
         // stays empty.
         while ( (pr_masteropitacore.getStatus(0) != 101) )
         {
            // All four columns come from slot 0 of their buffers, which holds the row just
            // fetched.
            A50MunicipioID = P000D2_A50MunicipioID[0];
            A56MunicipioDepartamento = P000D2_A56MunicipioDepartamento[0];
            // PaisID and DepartamentoID are read with the row, but only the municipality ID and
            // MunicipioDepartamento go into the item.
            A48PaisID = P000D2_A48PaisID[0];
            A49DepartamentoID = P000D2_A49DepartamentoID[0];
            // A new item is created for each row rather than reusing one object across iterations.
            AV8SDT_Municipio = new GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio(context);
            AV8SDT_Municipio.gxTpr_Municipioid = A50MunicipioID;
            AV8SDT_Municipio.gxTpr_Municipiodepartamento = A56MunicipioDepartamento;
            AV9SDT_Municipios.Add(AV8SDT_Municipio, 0);
            pr_masteropitacore.readNext(0);
         }
         // The cursor is closed before cleanup, and cleanup then calls ExitApp as the final step.
         pr_masteropitacore.close(0);
         cleanup();
      }

      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections() ;
         }
         ExitApp();
      }

      protected void CloseOpenCursors( )
      {
      }

      public override void initialize( )
      {
         AV9SDT_Municipios = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio>( context, "SDT_Municipio", "PQRSF_Back");
         // Every buffer starts as a one-element array holding an empty string; the cursor
         // overwrites slot 0 on each fetch.
         P000D2_A50MunicipioID = new string[] {""} ;
         P000D2_A56MunicipioDepartamento = new string[] {""} ;
         P000D2_A48PaisID = new string[] {""} ;
         P000D2_A49DepartamentoID = new string[] {""} ;
         A50MunicipioID = "";
         A56MunicipioDepartamento = "";
         A48PaisID = "";
         A49DepartamentoID = "";
         AV8SDT_Municipio = new GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio(context);
         // The buffer list is ordered ID, departamento, PaisID, DepartamentoID, to match buf[0] to
         // buf[3] in getResults.
         pr_masteropitacore = new DataStoreProvider(context, new prc_traermunicipio__masteropitacore(),
             new Object[][]{
             new Object[] {P000D2_A50MunicipioID, P000D2_A56MunicipioDepartamento, P000D2_A48PaisID, P000D2_A49DepartamentoID}
         }
         );
         context.Gx_err = 0;
      }

      private IGxDataStore dsMasterOpitaCore ;
      private IGxDataStore dsDefault ;
      private string A50MunicipioID ;
      private string A56MunicipioDepartamento ;
      private string A48PaisID ;
      private string A49DepartamentoID ;
      private string[] P000D2_A50MunicipioID ;
      private string[] P000D2_A56MunicipioDepartamento ;
      private string[] P000D2_A48PaisID ;
      private string[] P000D2_A49DepartamentoID ;
      private IDataStoreProvider pr_masteropitacore ;
      private GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> aP0_SDT_Municipios ;
      private GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> AV9SDT_Municipios ;
      private GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio AV8SDT_Municipio ;
   }

   public class prc_traermunicipio__masteropitacore : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Shared static definition, built once, on the first getCursors call.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000D2;
            prmP000D2 = new Object[] {
            } ;
            // No parameters. Rows are sorted by PaisID, then DepartamentoID, then MunicipioID: for
            // example, all municipalities of one department within one country come out together,
            // in MunicipioID order.
            def= new CursorDef[] {
                new CursorDef("P000D2", "SELECT [MunicipioID], [MunicipioDepartamento], [PaisID], [DepartamentoID] FROM [Municipio] ORDER BY [PaisID], [DepartamentoID], [MunicipioID] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000D2,100,GxCacheFrequency.OFF,false,false )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Each of the four columns is read as a varchar into the buffer at the matching
               // index (column 1 into buf[0], up to column 4 into buf[3]). Cursor numbers other
               // than 0 are ignored.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  ((string[]) buf[2])[0] = rslt.getVarchar(3);
                  ((string[]) buf[3])[0] = rslt.getVarchar(4);
                  return;
         }
      }

      /// <summary>
      /// The data store name this helper reports for its cursor.
      /// </summary>
      public override string getDataStoreName( )
      {
         return "MASTEROPITACORE";
      }

   }

}
