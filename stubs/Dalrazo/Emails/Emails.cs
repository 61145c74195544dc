// Stand-in for the platform's mail sender (Dalrazo.Emails): the mail server is not rebuilt; each
// message, attachments included, is written as an .eml file into the pickup folder the options name.
using System.Text;
using Dalrazo.Emails.Configuraciones;
using Dalrazo.Modelos;
using Dalrazo.Utilidades;
using Microsoft.Extensions.Options;

namespace Dalrazo.Emails.Configuraciones
{
    public class OpcionesDeEnvioDeEmails
    {
        /// <summary>Folder where each message is written as an .eml file.</summary>
        public string? CarpetaDeRecogida { get; set; }
    }
}

namespace Dalrazo.Emails.Servicios
{
    public interface IEnvioDeEmails
    {
        public record Adjunto(string NombreArchivo, Stream Archivo, string Tipo);

        void Envia(string? p_de, Email p_a, string p_asunto, string p_html, IEnumerable<Adjunto>? p_adjuntos = null);
    }

    public class EnvioDeEmails(IOptions<OpcionesDeEnvioDeEmails> p_opciones) : IEnvioDeEmails
    {
        public void Envia(string? p_de, Email p_a, string p_asunto, string p_html, IEnumerable<IEnvioDeEmails.Adjunto>? p_adjuntos = null)
        {
            var carpeta = p_opciones.Value.CarpetaDeRecogida ?? "correo";
            Directory.CreateDirectory(carpeta);
            var limite = "limite-" + Guid.NewGuid().ToString("N");
            var eml = new StringBuilder()
                .Append($"From: {p_de}\r\nTo: {p_a}\r\nSubject: =?utf-8?B?{Convert.ToBase64String(Encoding.UTF8.GetBytes(p_asunto ?? ""))}?=\r\n")
                .Append($"Date: {DateTime.UtcNow:R}\r\nMIME-Version: 1.0\r\nContent-Type: multipart/mixed; boundary=\"{limite}\"\r\n\r\n")
                .Append($"--{limite}\r\nContent-Type: text/html; charset=utf-8\r\nContent-Transfer-Encoding: 8bit\r\n\r\n{p_html}\r\n");
            foreach (var adjunto in p_adjuntos ?? [])
            {
                using var memoria = new MemoryStream();
                adjunto.Archivo.CopyTo(memoria);
                eml.Append($"--{limite}\r\nContent-Type: {adjunto.Tipo}; name=\"{adjunto.NombreArchivo}\"\r\nContent-Transfer-Encoding: base64\r\n")
                    .Append($"Content-Disposition: attachment; filename=\"{adjunto.NombreArchivo}\"\r\n\r\n")
                    .Append(Convert.ToBase64String(memoria.ToArray(), Base64FormattingOptions.InsertLineBreaks)).Append("\r\n");
            }
            eml.Append($"--{limite}--\r\n");
            File.WriteAllText(Path.Combine(carpeta, $"{DateTime.UtcNow:yyyyMMddHHmmssfff}-{Guid.NewGuid():N}.eml"), eml.ToString());
        }
    }

    public static class PlantillasExtensiones
    {
        /// <summary>Fills the placeholders of the template's path with the values, then reads the
        /// file (a relative path from the host's folder) and returns its text.</summary>
        public static string DamePlantilla(this string? p_ruta, IEnumerable<(string, object)> p_valores) =>
            File.ReadAllText(Path.Combine(AppContext.BaseDirectory, InterpolacionDeCadenas.Interpola(p_ruta ?? "", p_valores)));
    }
}
