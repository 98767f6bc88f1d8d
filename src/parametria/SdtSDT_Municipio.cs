/*
 * Carries one municipality row out of the parametria service: an ID and a text that reads like
 * "Ibague - Tolima" in the test data. SdtSDT_Municipio_RESTInterface wraps one SdtSDT_Municipio
 * and forwards each get and set to it. WCF therefore reads and writes the wrapped record's own
 * fields.
 */
using System;
using System.Runtime.Serialization;
using GeneXus.Application;

namespace GeneXus.Programs.pqrsf_back.parametria
{
   /// <summary>
   /// One SDT_Municipio record: MunicipioID and MunicipioDepartamento.
   /// </summary>
   public class SdtSDT_Municipio
   {
      public SdtSDT_Municipio( IGxContext context )
      {
         this.context = context;
      }

      /// <summary>
      /// The ID is text, so a code such as "009" keeps its leading zeros; as a number it would come
      /// out as 9.
      /// </summary>
      public string gxTpr_Municipioid
      {
         get { return gxTv_SdtSDT_Municipio_Municipioid ; }
         set { gxTv_SdtSDT_Municipio_Municipioid = value; }
      }

      public string gxTpr_Municipiodepartamento
      {
         get { return gxTv_SdtSDT_Municipio_Municipiodepartamento ; }
         set { gxTv_SdtSDT_Municipio_Municipiodepartamento = value; }
      }

      protected IGxContext context ;
      protected string gxTv_SdtSDT_Municipio_Municipioid = "" ;
      /// <summary>
      /// A value never set comes back as an empty string, not null.
      /// </summary>
      protected string gxTv_SdtSDT_Municipio_Municipiodepartamento = "" ;
   }

   /// <summary>
   /// The REST form of SdtSDT_Municipio: WCF writes each record as JSON through these data members.
   /// </summary>
   [DataContract(Name = "SDT_Municipio", Namespace = "PQRSF_Back")]
   public class SdtSDT_Municipio_RESTInterface
   {
      /// <summary>
      /// Only the reference is kept. A null record is accepted here and fails at the first member
      /// access.
      /// </summary>
      public SdtSDT_Municipio_RESTInterface( SdtSDT_Municipio psdt )
      {
         sdt = psdt;
      }

      [DataMember(Name = "MunicipioID", Order = 0)]
      public string gxTpr_Municipioid
      {
         get { return sdt.gxTpr_Municipioid ; }
         set { sdt.gxTpr_Municipioid = value; }
      }

      [DataMember(Name = "MunicipioDepartamento", Order = 1)]
      public string gxTpr_Municipiodepartamento
      {
         get { return sdt.gxTpr_Municipiodepartamento ; }
         set { sdt.gxTpr_Municipiodepartamento = value; }
      }

      private SdtSDT_Municipio sdt ;
   }
}
