/*
 * Exposes three parameter-list services as API endpoints: municipalities, agencies and subject
 * types filtered by an AsuntoTipo value. Each gxep_ method calls initialize, marks the object as
 * initialized, and delegates to a procedure built on this same context, then passes that
 * procedure's collection back through its out parameter. Because the delegates receive this
 * context, they run with IsMain false and leave its connections open. The plain execute path does
 * no data work; it only runs cleanup.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Procedure;
using GeneXus.Utils;
using System.Xml.Serialization;
namespace GeneXus.Programs.pqrsf_back.parametria {
	public class api_serviciosparametria : GXProcedure
	{
		public api_serviciosparametria( )
		{
			context = new GxContext( ) ;
			dsDataStore2 = context.GetDataStore("DataStore2");
			dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
			dsDefault = context.GetDataStore("Default");
			IsMain = true;
			IsApiObject = true;
		}

		/// <summary>
		/// Request-time constructor: when an HTTP context is present, the request's HTTP method is
		/// stored in Gx_restmethod.
		/// </summary>
		public api_serviciosparametria( IGxContext context )
		{
			this.context = context;
			IsMain = false;
			IsApiObject = true;
			dsDataStore2 = context.GetDataStore("DataStore2");
			dsMasterOpitaCore = context.GetDataStore("MasterOpitaCore");
			dsDefault = context.GetDataStore("Default");
			if ( context.HttpContext != null )
			{
				Gx_restmethod = context.HttpContext.Request.HttpMethod;
			}
		}

		public void execute( )
		{
			executePrivate();
		}

		private void executePrivate( )
		{
			cleanup();
		}

		public void gxep_traermunicipios( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> aP0_SDT_Municipios )
		{
			initialize();
			initialized = 1;
			// prc_traermunicipio returns every municipality, sorted by country, department and
			// municipality.
			new GeneXus.Programs.pqrsf_back.formulario.prc_traermunicipio(context).execute( out  AV5SDT_Municipios) ;
			aP0_SDT_Municipios = AV5SDT_Municipios;
		}

		public void gxep_traeragencias( out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> aP0_SDT_Agencias )
		{
			initialize();
			initialized = 1;
			// prc_traeragencia returns every agency, sorted by AgenciaID.
			new GeneXus.Programs.pqrsf_back.formulario.prc_traeragencia(context).execute( out  AV6SDT_Agencias) ;
			aP0_SDT_Agencias = AV6SDT_Agencias;
		}

		public void gxep_traerasuntotipos( string aP0_AsuntoTipo ,
		                                   out GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_AsuntoTipo> aP1_SDT_AsuntoTipo )
		{
			// The filter is stored before initialize runs; initialize does not reset
			// AV9AsuntoTipo, so the value reaches dp_asuntotipo unchanged.
			AV9AsuntoTipo = aP0_AsuntoTipo;
			initialize();
			initialized = 1;
			// dp_asuntotipo treats a blank or whitespace-only AsuntoTipo as a request for rows
			// whose type is the empty string, not as "no filter".
			new dp_asuntotipo(context).execute( AV9AsuntoTipo, out  AV8SDT_AsuntoTipo) ;
			aP1_SDT_AsuntoTipo = AV8SDT_AsuntoTipo;
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
		}

		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Creates empty result collections; each endpoint then replaces its own collection with
		/// the one from the out parameter.
		/// </summary>
		public override void initialize( )
		{
			AV5SDT_Municipios = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio>( context, "SDT_Municipio", "PQRSF_Back");
			AV6SDT_Agencias = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia>( context, "SDT_Agencia", "PQRSF_Back");
			AV8SDT_AsuntoTipo = new GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_AsuntoTipo>( context, "SDT_AsuntoTipo", "PQRSF_Back");
			context.Gx_err = 0;
		}

		protected short initialized ;
		protected string Gx_restmethod ;
		protected string AV9AsuntoTipo ;
		protected IGxDataStore dsDataStore2 ;
		protected IGxDataStore dsMasterOpitaCore ;
		protected IGxDataStore dsDefault ;
		protected GXBaseCollection<SdtSDT_Municipio> aP0_SDT_Municipios ;
		protected GXBaseCollection<SdtSDT_Agencia> aP0_SDT_Agencias ;
		protected GXBaseCollection<SdtSDT_AsuntoTipo> aP1_SDT_AsuntoTipo ;
		protected GXBaseCollection<SdtSDT_Agencia> AV6SDT_Agencias ;
		protected GXBaseCollection<SdtSDT_Municipio> AV5SDT_Municipios ;
		protected GXBaseCollection<SdtSDT_AsuntoTipo> AV8SDT_AsuntoTipo ;
	}

}
