// Stand-in for IIS, which would host the WCF REST service: the exe's Main opens a
// WebServiceHost for api_serviciosparametria_services at the base address that the exe's
// config sets (ServiceBaseAddress) and serves until it is stopped.
using System;
using System.Configuration;
using System.ServiceModel.Web;
using System.Threading;
using GeneXus.Programs.pqrsf_back.parametria;

public class Program
{
   public static WebServiceHost Open( Uri baseAddress )
   {
      WebServiceHost host = new WebServiceHost(typeof(api_serviciosparametria_services), baseAddress);
      host.Open();
      return host;
   }

   public static void Main( )
   {
      Uri baseAddress = new Uri(ConfigurationManager.AppSettings["ServiceBaseAddress"]);
      Open(baseAddress);
      Console.WriteLine("Listening on " + baseAddress + "ServiciosParametria/");
      Thread.Sleep(Timeout.Infinite);
   }
}
