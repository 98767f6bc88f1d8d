/*
 * Reads every row of the Agencia table from the MasterOpitaCore data store, ordered by AgenciaID,
 * and returns them as a collection of SDT_Agencia items that carry the ID and the name.
 * prc_traeragencia runs the work: initialize connects a DataStoreProvider to the helper class
 * prc_traeragencia__masteropitacore and to one-slot buffer arrays, executePrivate walks the cursor
 * and copies each buffered row into a new item, and cleanup ends the run. The helper supplies the
 * SQL text and writes each fetched row's columns into those buffers, so both classes must agree on
 * buffer order and types.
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
   public class prc_traeragencia : GXProcedure
   {
      /// <summary>
      /// Standalone entry point: it builds its own context and loads the data stores itself, and
      /// IsMain true makes cleanup close that context's connections after the run.
      /// </summary>
      public prc_traeragencia( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Carmine");
      }

      /// <summary>
      /// Nested entry point: it reuses the caller's context, and IsMain false makes cleanup leave
      /// the shared connections open for the caller.
      /// </summary>
      public prc_traeragencia( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> aP0_SDT_Agencias )
      {
         this.AV10SDT_Agencias = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia>( context, "SDT_Agencia", "PQRSF_Back") ;
         // initialize assigns a new empty collection again, so the result holds only the rows read
         // in this run.
         initialize();
         executePrivate();
         aP0_SDT_Agencias=this.AV10SDT_Agencias;
      }

      /// <summary>
      /// Same run as execute, but the filled collection comes back as the return value instead of
      /// through an out parameter.
      /// </summary>
      public GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> executeUdp( )
      {
         execute(out aP0_SDT_Agencias);
         return AV10SDT_Agencias ;
      }

      public void executeSubmit( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> aP0_SDT_Agencias )
      {
         prc_traeragencia objprc_traeragencia;
         objprc_traeragencia = new prc_traeragencia();
         objprc_traeragencia.AV10SDT_Agencias = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia>( context, "SDT_Agencia", "PQRSF_Back") ;
         objprc_traeragencia.context.SetSubmitInitialConfig(context);
         objprc_traeragencia.initialize();
         // The query runs on a thread-pool thread with the caller's culture carried over. The
         // worker is a separate instance with its own context, built by the parameterless
         // constructor and configured from this context before it is queued.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)), objprc_traeragencia);
         aP0_SDT_Agencias=this.AV10SDT_Agencias;
      }

      /// <summary>
      /// Thread-pool callback: any exception is written to the event log under "Design" and then
      /// rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((prc_traeragencia)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         /* Using cursor P000F2 */
         pr_masteropitacore.execute(0);
         // The cursor is executed once, and each readNext refills the buffer arrays; the loop ends
         // when getStatus reports 101, which the loop takes as no more rows. An empty table leaves
         // the collection empty.
         while ( (pr_masteropitacore.getStatus(0) != 101) )
         {
            // Index 0 is the current row, because each buffer array has exactly one slot.
            A97AgenciaID = P000F2_A97AgenciaID[0];
            A98AgenciaNombre = P000F2_A98AgenciaNombre[0];
            // A new item is built for each row, so every collection entry gets its own ID and
            // name.
            AV9SDT_Agencia = new GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia(context);
            AV9SDT_Agencia.gxTpr_Agenciaid = A97AgenciaID;
            AV9SDT_Agencia.gxTpr_Agencianombre = A98AgenciaNombre;
            AV10SDT_Agencias.Add(AV9SDT_Agencia, 0);
            pr_masteropitacore.readNext(0);
         }
         pr_masteropitacore.close(0);
         // The cursor is closed first, and cleanup is the last step of every run, including runs
         // queued by executeSubmit.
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
         AV10SDT_Agencias = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia>( context, "SDT_Agencia", "PQRSF_Back");
         // These one-slot buffers are listed below in the same order that getResults writes buf[0]
         // and buf[1], which is also the column order of the SELECT.
         P000F2_A97AgenciaID = new short[1] ;
         P000F2_A98AgenciaNombre = new string[] {""} ;
         A98AgenciaNombre = "";
         AV9SDT_Agencia = new GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia(context);
         pr_masteropitacore = new DataStoreProvider(context, new prc_traeragencia__masteropitacore(),
             new Object[][]{
             new Object[] {P000F2_A97AgenciaID, P000F2_A98AgenciaNombre}
         }
         );
         context.Gx_err = 0;
      }

      private IGxDataStore dsMasterOpitaCore ;
      private IGxDataStore dsDefault ;
      private short A97AgenciaID ;
      private string A98AgenciaNombre ;
      private short[] P000F2_A97AgenciaID ;
      private string[] P000F2_A98AgenciaNombre ;
      private IDataStoreProvider pr_masteropitacore ;
      private GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> aP0_SDT_Agencias ;
      private GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> AV10SDT_Agencias ;
      private GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia AV9SDT_Agencia ;
   }

   public class prc_traeragencia__masteropitacore : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static, so the cursor definition is built on first use and then shared by every helper
      /// instance.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP000F2;
            prmP000F2 = new Object[] {
            } ;
            // The query takes no parameters, and ORDER BY AgenciaID sets the order of the returned
            // collection.
            def= new CursorDef[] {
                new CursorDef("P000F2", "SELECT [AgenciaID], [AgenciaNombre] FROM dbo.[Agencia] ORDER BY [AgenciaID] ",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP000F2,100,GxCacheFrequency.OFF,false,false )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column 1 is read as a short into buf[0] (AgenciaID) and column 2 as a varchar
               // into buf[1] (AgenciaNombre). Any other cursor number writes nothing.
               case 0 :
                  ((short[]) buf[0])[0] = rslt.getShort(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  return;
         }
      }

      /// <summary>
      /// Names the data store this helper's cursor is run against.
      /// </summary>
      public override string getDataStoreName( )
      {
         return "MASTEROPITACORE";
      }

   }

}
