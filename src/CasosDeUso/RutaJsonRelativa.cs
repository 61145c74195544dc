/*
 * Represents a path relative to a reference path: Pasos trailing segments of the reference are
 * dropped, and another path is appended to what remains. Crea parses the text form, which is
 * leading digits for Pasos followed by the reference path. Evalua and EvaluaClave then resolve the
 * path against that reference.
 */
using System;
using System.Linq;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso
{
   public struct RutaJsonRelativa
   {
      public int Pasos { get; init; }

      public RutaJson RutaDeReferencia { get; init; }

      private RutaJsonRelativa(int p_pasos, RutaJson p_ruta)
      {
         Pasos = p_pasos;
         RutaDeReferencia = p_ruta;
      }

      public RutaJson Evalua(RutaJson p_ruta)
      {
         // Example: reference segments [a, b, c] with Pasos 1 keep [a, b] and then append the
         // argument's segments. If Pasos is larger than the segment count, Take gets a negative
         // count and keeps nothing.
         var segmentos = RutaDeReferencia.Segmentos.Take(RutaDeReferencia.Segmentos.Length - Pasos).Concat(p_ruta.Segmentos).ToArray();
         
         return new RutaJson(segmentos);
      }

      public RutaJson Evalua(string p_ruta)
      {
         return this.Evalua(new RutaJson(p_ruta));
      }

      public RutaJson Evalua()
      {
         return this.Evalua(RutaJson.Vacia);
      }

      public object EvaluaClave()
      {
         // Returns the last segment still kept after dropping Pasos. If none remain, Last throws
         // InvalidOperationException.
         var segmento = RutaDeReferencia.Segmentos.Take(RutaDeReferencia.Segmentos.Length - Pasos).Last();

         if (segmento is int indice)
         {
            return indice;
         }
         else if (segmento is string propiedad)
         {
            return propiedad;
         }
         else
         {
            throw new InvalidOperationException($"{segmento} debe ser un índice o un nombre de propiedad");
         }
      }

      public static RutaJsonRelativa Crea(int p_pasos, RutaJson p_ruta)
      {
         return new RutaJsonRelativa(p_pasos, p_ruta);
      }

      public static RutaJsonRelativa Crea(int p_pasos, string p_ruta)
      {
         return new RutaJsonRelativa(p_pasos, new RutaJson(p_ruta));
      }
      
      public static RutaJsonRelativa Crea(string p_rutaRelativa)
      {
         if (p_rutaRelativa == null)
         {
            throw new ArgumentNullException(nameof(p_rutaRelativa));
         }

         ReadOnlySpan<char> ruta = p_rutaRelativa.AsSpan();

         int cursor = 0;
         int pasos = 0;
         
         // Accumulates the leading digits in base 10, so "12/x" gives pasos 12 and leaves the
         // cursor on the slash.
         while (cursor < ruta.Length && char.IsDigit(ruta[cursor]))
         {
            pasos = pasos * 10 + (ruta[cursor] - '0');
            cursor++;
         }

         // Without at least one leading digit there is no step count; this covers the empty string
         // too.
         if (cursor == 0)
         {
            throw new ArgumentException("Una ruta relativa debe empezar por un número entero positivo");
         }

         // A string made only of digits yields a default reference path.
         if (cursor == ruta.Length)
         {
            return new RutaJsonRelativa(pasos, default);
         }

         return new RutaJsonRelativa(pasos, new RutaJson(ruta[cursor..].ToString()));
      }
   }
}
