using System;

namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   /// <summary>
   /// Define el comportamiento de la tarea de actualización del buscador.
   /// </summary>
   public class OpcionesBuscador
   {
      /// <summary>
      /// Carpeta raíz donde se guardan los índices del buscador.
      /// </summary>
      public string? Ruta { get; set; }

      /// <summary>
      /// Intervalo de ejecución de la tarea de actualización del índice.
      /// </summary>
      public TimeSpan Periodicidad { get; set; }
   }
}
