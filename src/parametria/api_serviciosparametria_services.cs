using GeneXus.Application;
using GeneXus.Utils;
using GeneXus.Resources;
using GeneXus.Http;
using GeneXus.Http.Service;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using System;
using System.Net;
using System.Xml.Serialization;
using System.Security;
using System.Web.Services;
using System.Web.Services.Description;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Web;
using GeneXus.XML;
using System.Web.SessionState;
namespace GeneXus.Programs.pqrsf_back.parametria {
/// <summary>
/// api_serviciosparametria_services
/// </summary>
[AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed )]
[ServiceContract(Namespace = "GeneXus.Programs.pqrsf_back.parametria.api_serviciosparametria_services")]
[ServiceBehavior(ConcurrencyMode=ConcurrencyMode.Multiple)]
public class api_serviciosparametria_services : GxRestService
{
	/// <summary>
	/// Each endpoint is a GET that takes no request body and returns a wrapped JSON list.
	/// </summary>
	[OperationContract]
	[WebInvoke(Method = "GET" , BodyStyle = WebMessageBodyStyle.Wrapped , ResponseFormat = WebMessageFormat.Json , UriTemplate = "/ServiciosParametria/TraerMunicipios/")]
	public GxGenericCollection<SdtSDT_Municipio_RESTInterface> gxep_traermunicipios( )
	{
		/* Use a try/catch clause in order to return an error code if an exception ocurrs. */
		try
		{
			// A false result from the header check ends the call here with a null body and the
			// lookup never runs; no exception is raised, so WebException is not reached.
			if ( ! ProcessHeaders("api_serviciosparametria") )
			{
				return null ;
			}
			api_serviciosparametria worker = new api_serviciosparametria(context) ;
			worker.IsMain = RunAsMain ;
			GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Municipio> gxrRestAux ;
			worker.gxep_traermunicipios( out  gxrRestAux) ;
			// The worker is cleaned up before the wrapping and return, while the finally block
			// still cleans up the service itself on every path.
			worker.cleanup( );
			// The worker's collection is wrapped in the REST interface type so the endpoint
			// returns the generic REST collection instead of the worker's own collection type.
			return new GxGenericCollection<SdtSDT_Municipio_RESTInterface>(gxrRestAux);
		}
		catch (Exception e)
		{
			// Exceptions are reported through WebException, and execution then falls through to
			// the trailing return of null.
			WebException(e);
		}
		finally
		{
			Cleanup();
		}
		return null;
	}

	[OperationContract]
	[WebInvoke(Method = "GET" , BodyStyle = WebMessageBodyStyle.Wrapped , ResponseFormat = WebMessageFormat.Json , UriTemplate = "/ServiciosParametria/TraerAgencias/")]
	public GxGenericCollection<SdtSDT_Agencia_RESTInterface> gxep_traeragencias( )
	{
		/* Use a try/catch clause in order to return an error code if an exception ocurrs. */
		try
		{
			if ( ! ProcessHeaders("api_serviciosparametria") )
			{
				return null ;
			}
			api_serviciosparametria worker = new api_serviciosparametria(context) ;
			worker.IsMain = RunAsMain ;
			GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_Agencia> gxrRestAux ;
			worker.gxep_traeragencias( out  gxrRestAux) ;
			worker.cleanup( );
			return new GxGenericCollection<SdtSDT_Agencia_RESTInterface>(gxrRestAux);
		}
		catch (Exception e)
		{
			WebException(e);
		}
		finally
		{
			Cleanup();
		}
		return null;
	}

	[OperationContract]
	[WebInvoke(Method = "GET" , BodyStyle = WebMessageBodyStyle.Wrapped , ResponseFormat = WebMessageFormat.Json , UriTemplate = "/ServiciosParametria/TraerAsuntoTipos/?AsuntoTipo={AsuntoTipo}")]
	public GxGenericCollection<SdtSDT_AsuntoTipo_RESTInterface> gxep_traerasuntotipos( string AsuntoTipo )
	{
		/* Use a try/catch clause in order to return an error code if an exception ocurrs. */
		try
		{
			if ( ! ProcessHeaders("api_serviciosparametria") )
			{
				return null ;
			}
			api_serviciosparametria worker = new api_serviciosparametria(context) ;
			worker.IsMain = RunAsMain ;
			GXBaseCollection<GeneXus.Programs.pqrsf_back.parametria.SdtSDT_AsuntoTipo> gxrRestAux ;
			// AsuntoTipo comes from the query string and is passed on unchanged; if the parameter
			// is left out, this method adds no check of its own.
			worker.gxep_traerasuntotipos( AsuntoTipo ,  out gxrRestAux) ;
			worker.cleanup( );
			return new GxGenericCollection<SdtSDT_AsuntoTipo_RESTInterface>(gxrRestAux);
		}
		catch (Exception e)
		{
			WebException(e);
		}
		finally
		{
			Cleanup();
		}
		return null;
	}

}
}
