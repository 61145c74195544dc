namespace Dalrazo.Api.Modulo.B2B.Configuracion
{
   /// <summary>
   /// Opciones de entorno que se aplican al envío de emails.
   /// </summary>
   public class OpcionesDeEmail
   {
      /// <summary>
      /// URL base de los enlaces que se incluyen en los mensajes.
      /// </summary>
      public string? UrlBase { get; set; }
   }
}
