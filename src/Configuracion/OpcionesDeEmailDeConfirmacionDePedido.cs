namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   /// <summary>
   /// Sender address and template file paths for the email that confirms an order.
   /// </summary>
   public class OpcionesDeEmailDeConfirmacionDePedido
   {
      /// <summary>
      /// email del remitente
      /// </summary>
      public string? Remitente { get; set; }

      /// <summary>
      /// Ruta al fichero de asunto.
      /// </summary>
      public string? RutaDelFicheroDeAsunto { get; set; }

      /// <summary>
      /// Ruta al fichero de mensaje.
      /// </summary>
      public string? RutaDelFicheroDeMensaje { get; set; }
   }
}
