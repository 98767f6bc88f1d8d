/*
 * Carries one agency row out of the parametria service. SdtSDT_Agencia keeps the ID and the name
 * in its own fields. SdtSDT_Agencia_RESTInterface wraps one such object and forwards every get and
 * set to it, so WCF reads and fills the wrapped record itself rather than a copy.
 */
using System;
using System.Runtime.Serialization;
using GeneXus.Application;

namespace GeneXus.Programs.pqrsf_back.parametria
{
   /// <summary>
   /// One SDT_Agencia record: AgenciaID and AgenciaNombre.
   /// </summary>
   public class SdtSDT_Agencia
   {
      public SdtSDT_Agencia( IGxContext context )
      {
         this.context = context;
      }

      public short gxTpr_Agenciaid
      {
         get { return gxTv_SdtSDT_Agencia_Agenciaid ; }
         set { gxTv_SdtSDT_Agencia_Agenciaid = value; }
      }

      public string gxTpr_Agencianombre
      {
         get { return gxTv_SdtSDT_Agencia_Agencianombre ; }
         set { gxTv_SdtSDT_Agencia_Agencianombre = value; }
      }

      protected IGxContext context ;
      protected short gxTv_SdtSDT_Agencia_Agenciaid = 0 ;
      /// <summary>
      /// A record whose values were never set gives 0 and an empty name, not null.
      /// </summary>
      protected string gxTv_SdtSDT_Agencia_Agencianombre = "" ;
   }

   /// <summary>
   /// The REST form of SdtSDT_Agencia: WCF writes each record as JSON through these data members.
   /// </summary>
   [DataContract(Name = "SDT_Agencia", Namespace = "PQRSF_Back")]
   public class SdtSDT_Agencia_RESTInterface
   {
      /// <summary>
      /// Only the reference is kept. A null record is accepted here and fails at the first member
      /// read or written.
      /// </summary>
      public SdtSDT_Agencia_RESTInterface( SdtSDT_Agencia psdt )
      {
         sdt = psdt;
      }

      /// <summary>
      /// Order puts AgenciaID ahead of AgenciaNombre in each JSON object.
      /// </summary>
      [DataMember(Name = "AgenciaID", Order = 0)]
      public short gxTpr_Agenciaid
      {
         get { return sdt.gxTpr_Agenciaid ; }
         set { sdt.gxTpr_Agenciaid = value; }
      }

      [DataMember(Name = "AgenciaNombre", Order = 1)]
      public string gxTpr_Agencianombre
      {
         get { return sdt.gxTpr_Agencianombre ; }
         set { sdt.gxTpr_Agencianombre = value; }
      }

      private SdtSDT_Agencia sdt ;
   }
}
