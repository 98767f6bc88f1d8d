// Stand-in for the runtime's collections and helpers (GeneXus.Utils), written from their
// callers in src/.
using System;
using System.Collections;
using System.Collections.Generic;
using GeneXus.Application;

namespace GeneXus.Utils
{
   public interface IGxCollection : IEnumerable
   {
   }

   public class GXBaseCollection<T> : List<T>, IGxCollection
   {
      public GXBaseCollection( IGxContext context , string type , string nameSpace )
      {
      }

      // The callers pass 0, which appends.
      public void Add( T item , int index )
      {
         Add(item);
      }
   }

   // What a REST service returns: one T made from each item of a collection.
   public class GxGenericCollection<T> : List<T>
   {
      // WCF's serializer takes a collection type only when it has a default constructor.
      public GxGenericCollection( )
      {
      }

      public GxGenericCollection( IGxCollection items )
      {
         foreach ( object item in items )
         {
            Add((T)Activator.CreateInstance(typeof(T), item));
         }
      }
   }

   public class StringUtil
   {
      public static string RTrim( string s )
      {
         return s == null ? "" : s.TrimEnd(' ');
      }
   }

   public class GXUtil
   {
      public static void SaveToEventLog( string source , Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}
