/*
 * Returns the subject types (AsuntoTipo rows) that belong to Asunto records with a given
 * AsuntoTipo code, as a collection of SDT_AsuntoTipo items that carry the type ID and name.
 * dp_asuntotipo keeps the input, sets up one-slot buffers and a DataStoreProvider in initialize,
 * and in executePrivate first passes the filter value to dynParam so that the helper
 * dp_asuntotipo__default can build the SQL for this call. The helper's conditional_P00012 chooses
 * the WHERE clause from the input, getResults copies each fetched row into the buffers, and the
 * loop turns every row into an item. Column, buffer and parameter order must agree across
 * initialize, getResults and the dynParam call.
 */
using System;
using System.Text;
using System.Threading;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs.pqrsf_back.parametria
{
   public class dp_asuntotipo : GXProcedure
   {
      public dp_asuntotipo( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsDataStore2 = context.GetDataStore("DataStore2");
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("Carmine");
      }

      /// <summary>
      /// Shares the caller's context; with IsMain false, cleanup leaves its connections open.
      /// </summary>
      public dp_asuntotipo( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsDataStore2 = context.GetDataStore("DataStore2");
         dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
         dsDefault = context.GetDataStore("Default");
      }

      public void execute( string aP0_AsuntoTipo ,
                           out GXBaseCollection<SdtSDT_AsuntoTipo> aP1_Gxm2rootcol )
      {
         this.AV5AsuntoTipo = aP0_AsuntoTipo;
         this.Gxm2rootcol = new GXBaseCollection<SdtSDT_AsuntoTipo>( context, "SDT_AsuntoTipo", "PQRSF_Back") ;
         // initialize does not touch AV5AsuntoTipo or Gxm2rootcol, so the input and the empty
         // collection set just above survive it.
         initialize();
         executePrivate();
         aP1_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// Runs execute and returns the collection instead of using an out parameter.
      /// </summary>
      public GXBaseCollection<SdtSDT_AsuntoTipo> executeUdp( string aP0_AsuntoTipo )
      {
         execute(aP0_AsuntoTipo, out aP1_Gxm2rootcol);
         return Gxm2rootcol ;
      }

      public void executeSubmit( string aP0_AsuntoTipo ,
                                 out GXBaseCollection<SdtSDT_AsuntoTipo> aP1_Gxm2rootcol )
      {
         dp_asuntotipo objdp_asuntotipo;
         objdp_asuntotipo = new dp_asuntotipo();
         objdp_asuntotipo.AV5AsuntoTipo = aP0_AsuntoTipo;
         objdp_asuntotipo.Gxm2rootcol = new GXBaseCollection<SdtSDT_AsuntoTipo>( context, "SDT_AsuntoTipo", "PQRSF_Back") ;
         objdp_asuntotipo.context.SetSubmitInitialConfig(context);
         objdp_asuntotipo.initialize();
         // The query runs on a thread-pool thread against a separate instance that holds its own
         // copy of the input and its own collection, with the caller's culture propagated.
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback(executePrivateCatch)), objdp_asuntotipo);
         aP1_Gxm2rootcol=this.Gxm2rootcol;
      }

      /// <summary>
      /// Thread-pool callback: an exception is logged under "Design" and then rethrown.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((dp_asuntotipo)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Design", e);
            throw;
         }
      }

      private void executePrivate( )
      {
         // The constraint values go in the order getDynamicStatement reads them: index 0 is the
         // requested type and index 1 is A43AsuntoTipo, which is still empty at this point.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV5AsuntoTipo ,
                                              A43AsuntoTipo } ,
                                              new int[]{
                                              }
                                              });
         /* Using cursor P00012 */
         pr_default.execute(0, new Object[] {AV5AsuntoTipo});
         // Reads rows until getStatus returns 101, which the loop takes as the end of the result
         // set. If nothing matches the filter, the collection comes back empty.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // AsuntoID and AsuntoTipo are read from the buffers, but only AsuntoTipoID and
            // AsuntoTipoNom are set on the item.
            A4AsuntoID = P00012_A4AsuntoID[0];
            A43AsuntoTipo = P00012_A43AsuntoTipo[0];
            A5AsuntoTipoID = P00012_A5AsuntoTipoID[0];
            A46AsuntoTipoNom = P00012_A46AsuntoTipoNom[0];
            // The new item goes into the collection first and its fields are filled on the next
            // lines.
            Gxm1sdt_asuntotipo = new SdtSDT_AsuntoTipo(context);
            Gxm2rootcol.Add(Gxm1sdt_asuntotipo, 0);
            Gxm1sdt_asuntotipo.gxTpr_Asuntotipoid = A5AsuntoTipoID;
            Gxm1sdt_asuntotipo.gxTpr_Asuntotiponom = A46AsuntoTipoNom;
            pr_default.readNext(0);
         }
         // The cursor is closed, then cleanup closes connections only for a standalone run and
         // calls ExitApp.
         pr_default.close(0);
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
         A43AsuntoTipo = "";
         // One-slot buffers; the order Guid, string, Guid, string matches buf[0] to buf[3] in
         // getResults and the SELECT column order.
         P00012_A4AsuntoID = new Guid[] {Guid.Empty} ;
         P00012_A43AsuntoTipo = new string[] {""} ;
         P00012_A5AsuntoTipoID = new Guid[] {Guid.Empty} ;
         P00012_A46AsuntoTipoNom = new string[] {""} ;
         A4AsuntoID = Guid.Empty;
         A5AsuntoTipoID = Guid.Empty;
         A46AsuntoTipoNom = "";
         Gxm1sdt_asuntotipo = new SdtSDT_AsuntoTipo(context);
         pr_default = new DataStoreProvider(context, new dp_asuntotipo__default(),
             new Object[][]{
             new Object[] {P00012_A4AsuntoID, P00012_A43AsuntoTipo, P00012_A5AsuntoTipoID, P00012_A46AsuntoTipoNom}
         }
         );
         context.Gx_err = 0;
      }

      private IGxDataStore dsDataStore2 ;
      private IGxDataStore dsMasterOpitaCore ;
      private IGxDataStore dsDefault ;
      private string AV5AsuntoTipo ;
      private string A43AsuntoTipo ;
      private string A46AsuntoTipoNom ;
      private Guid A4AsuntoID ;
      private Guid A5AsuntoTipoID ;
      private Guid[] P00012_A4AsuntoID ;
      private string[] P00012_A43AsuntoTipo ;
      private Guid[] P00012_A5AsuntoTipoID ;
      private string[] P00012_A46AsuntoTipoNom ;
      private GXBaseCollection<SdtSDT_AsuntoTipo> aP1_Gxm2rootcol ;
      private GXBaseCollection<SdtSDT_AsuntoTipo> Gxm2rootcol ;
      private SdtSDT_AsuntoTipo Gxm1sdt_asuntotipo ;
      private IDataStoreProvider pr_default ;
   }

   public class dp_asuntotipo__default : DataStoreHelperBase, IDataStoreHelper
   {
      protected Object[] conditional_P00012( IGxContext context ,
                                             string AV5AsuntoTipo ,
                                             string A43AsuntoTipo )
      {
         StringBuilder sWhereString = new StringBuilder();
         string scmdbuf;
         short[] GXv_int1 = new short[1] ;
         Object[] GXv_Object2 = new Object[2] ;
         // The inner join keeps only subject types whose AsuntoID has a matching Asunto row, and
         // that row supplies T2.AsuntoTipo for the filter.
         scmdbuf = "SELECT T1.[AsuntoID], T2.[AsuntoTipo], T1.[AsuntoTipoID], T1.[AsuntoTipoNom] FROM ([AsuntoTipo] T1 INNER JOIN [Asunto] T2 ON T2.[AsuntoID] = T1.[AsuntoID])";
         if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV5AsuntoTipo))) )
         {
            AddWhere(sWhereString, "(T2.[AsuntoTipo] = @AV5AsuntoTipo)");
         }
         else
         {
            GXv_int1[0] = 1;
         }
         if ( String.IsNullOrEmpty(StringUtil.RTrim( AV5AsuntoTipo)) )
         {
            AddWhere(sWhereString, "(T2.[AsuntoTipo] = '')");
         }
         scmdbuf = scmdbuf + sWhereString;
         // Results are ordered by AsuntoID and then AsuntoTipoID, which sets the order of the
         // returned collection.
         scmdbuf = scmdbuf + " ORDER BY T1.[AsuntoID], T1.[AsuntoTipoID]";
         // Result layout: slot 0 holds the SQL text and slot 1 holds the parameter flags.
         GXv_Object2[0] = scmdbuf;
         GXv_Object2[1] = GXv_int1;
         return GXv_Object2 ;
      }

      /// <summary>
      /// Cursor 0 gets its SQL from conditional_P00012, using the constraint values in the order
      /// dynParam passed them; any other cursor falls back to the base implementation.
      /// </summary>
      public override Object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                     return conditional_P00012(context, (string)dynConstraints[0] , (string)dynConstraints[1] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Static and built lazily, so every helper instance shares a single definition.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            // The one declared parameter, @AV5AsuntoTipo, carries the name that conditional_P00012
            // uses in its WHERE clause for non-blank input.
            Object[] prmP00012;
            prmP00012 = new Object[] {
            new ParDef("@AV5AsuntoTipo",GXType.NVarChar,1,0)
            } ;
            def= new CursorDef[] {
                new CursorDef("P00012", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP00012,100,GxCacheFrequency.OFF,false,false )
             };
         }
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               // Column 1 is read as a Guid into buf[0] (AsuntoID), column 2 as a varchar into
               // buf[1] (AsuntoTipo), column 3 as a Guid into buf[2] (AsuntoTipoID) and column 4
               // as a varchar into buf[3] (AsuntoTipoNom).
               case 0 :
                  ((Guid[]) buf[0])[0] = rslt.getGuid(1);
                  ((string[]) buf[1])[0] = rslt.getVarchar(2);
                  ((Guid[]) buf[2])[0] = rslt.getGuid(3);
                  ((string[]) buf[3])[0] = rslt.getVarchar(4);
                  return;
         }
      }

   }

}
