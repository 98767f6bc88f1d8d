/*
 * Carries one subject-type row out of the parametria service: a Guid ID and a name.
 * SdtSDT_AsuntoTipo_RESTInterface holds a reference to one SdtSDT_AsuntoTipo and passes each get
 * and set straight through. The JSON that WCF writes or reads therefore maps onto the wrapped
 * record's own fields.
 */
using System;
using System.Runtime.Serialization;
using GeneXus.Application;

namespace GeneXus.Programs.pqrsf_back.parametria
{
   /// <summary>
   /// One SDT_AsuntoTipo record: AsuntoTipoID and AsuntoTipoNom.
   /// </summary>
   public class SdtSDT_AsuntoTipo
   {
      public SdtSDT_AsuntoTipo( IGxContext context )
      {
         this.context = context;
      }

      public Guid gxTpr_Asuntotipoid
      {
         get { return gxTv_SdtSDT_AsuntoTipo_Asuntotipoid ; }
         set { gxTv_SdtSDT_AsuntoTipo_Asuntotipoid = value; }
      }

      public string gxTpr_Asuntotiponom
      {
         get { return gxTv_SdtSDT_AsuntoTipo_Asuntotiponom ; }
         set { gxTv_SdtSDT_AsuntoTipo_Asuntotiponom = value; }
      }

      protected IGxContext context ;
      protected Guid gxTv_SdtSDT_AsuntoTipo_Asuntotipoid = Guid.Empty ;
      /// <summary>
      /// A name never set comes back as an empty string, not null.
      /// </summary>
      protected string gxTv_SdtSDT_AsuntoTipo_Asuntotiponom = "" ;
   }

   /// <summary>
   /// The REST form of SdtSDT_AsuntoTipo: WCF writes each record as JSON through these data members.
   /// </summary>
   [DataContract(Name = "SDT_AsuntoTipo", Namespace = "PQRSF_Back")]
   public class SdtSDT_AsuntoTipo_RESTInterface
   {
      /// <summary>
      /// A null record is accepted here and fails at the first member access.
      /// </summary>
      public SdtSDT_AsuntoTipo_RESTInterface( SdtSDT_AsuntoTipo psdt )
      {
         sdt = psdt;
      }

      /// <summary>
      /// As JSON, a Guid is written as a quoted string in its hyphenated form, the same text that
      /// Guid.ToString() gives and that the tests compare against.
      /// </summary>
      [DataMember(Name = "AsuntoTipoID", Order = 0)]
      public Guid gxTpr_Asuntotipoid
      {
         get { return sdt.gxTpr_Asuntotipoid ; }
         set { sdt.gxTpr_Asuntotipoid = value; }
      }

      [DataMember(Name = "AsuntoTipoNom", Order = 1)]
      public string gxTpr_Asuntotiponom
      {
         get { return sdt.gxTpr_Asuntotiponom ; }
         set { sdt.gxTpr_Asuntotiponom = value; }
      }

      private SdtSDT_AsuntoTipo sdt ;
   }
}
