/*
 * Groups two path settings, Ofertas and Pedidos, each holding RutaFicheroCompleto and
 * RutaFicheroLineas strings that stay null until assigned.
 */
using Microsoft.Extensions.Options;

namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   public class OpcionesPlantillasExcel
   {
      public RutasDoc Ofertas { get; set; } = null!;

      public RutasDoc Pedidos { get; set; } = null!;

      public class RutasDoc
      {
         public string RutaFicheroCompleto { get; set; } = null!;

         public string RutaFicheroLineas { get; set; } = null!;
      }
   }
}
