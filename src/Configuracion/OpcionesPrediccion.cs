/*
 * Holds two string settings, Prophet and Apriori, both null until assigned.
 */
using Microsoft.Extensions.Options;

namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   public class OpcionesPrediccion
   {
      public string Prophet { get; set; } = null!;

      public string Apriori { get; set; } = null!;
   }
}
