// Stand-in for the platform's report printing (Dalrazo.Impresion): the report server is not
// rebuilt; this plain renderer returns a valid one-page PDF that names the report template, the
// document kind, type, number and company.
using System.Globalization;
using System.Text;

namespace Dalrazo.Impresion.Configuraciones
{
    public class OpcionesDeImpresion
    {
        public string? Uid { get; set; }

        public string? Url { get; set; }

        public string? ServidorReports { get; set; }
    }
}

namespace Dalrazo.Impresion
{
    public interface IControladorImpresion
    {
        /// <summary>Renders one document and returns the PDF bytes.</summary>
        byte[] Imprime(string p_plantilla, IReadOnlyList<string> p_lineas);
    }

    public class ControladorImpresion : IControladorImpresion
    {
        private readonly string servidor;

        private ControladorImpresion(string servidor) => this.servidor = servidor;

        public static ControladorImpresion Obtener(string? p_uid, string? p_url, string? p_servidorReports) =>
            new(p_servidorReports ?? p_url ?? "");

        public byte[] Imprime(string p_plantilla, IReadOnlyList<string> p_lineas)
        {
            // A single page, Helvetica, one line per value; offsets of the objects are computed so
            // that the cross-reference table is valid.
            static string Escapa(string s) => s.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)");
            var texto = new StringBuilder("BT /F1 12 Tf 50 800 Td 16 TL\n");
            foreach (var linea in new[] { $"Informe: {p_plantilla}" }.Concat(p_lineas))
                texto.Append('(').Append(Escapa(linea)).Append(") Tj T*\n");
            texto.Append("ET");
            var objetos = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Contents 4 0 R /Resources << /Font << /F1 5 0 R >> >> >>",
                $"<< /Length {Encoding.Latin1.GetByteCount(texto.ToString())} >>\nstream\n{texto}\nendstream",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var posiciones = new List<int>();
            for (var i = 0; i < objetos.Length; i++)
            {
                posiciones.Add(Encoding.Latin1.GetByteCount(pdf.ToString()));
                pdf.Append($"{i + 1} 0 obj\n{objetos[i]}\nendobj\n");
            }
            var xref = Encoding.Latin1.GetByteCount(pdf.ToString());
            pdf.Append($"xref\n0 {objetos.Length + 1}\n0000000000 65535 f \n");
            foreach (var p in posiciones) pdf.Append(p.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            pdf.Append($"trailer\n<< /Size {objetos.Length + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            return Encoding.Latin1.GetBytes(pdf.ToString());
        }
    }

    /// <summary>A printed PDF held in memory.</summary>
    public class PdfEnMemoria(byte[] p_contenido)
    {
        public Stream Stream() => new MemoryStream(p_contenido, false);
    }
}

namespace Dalrazo.Impresion.Documentos
{
    public interface IDestinoImpresion<T>
    {
        T Crea(byte[] p_pdf);
    }

    public static class DestinosImpresion
    {
        private class DestinoPdf : IDestinoImpresion<PdfEnMemoria>
        {
            public PdfEnMemoria Crea(byte[] p_pdf) => new(p_pdf);
        }

        public static IDestinoImpresion<PdfEnMemoria> Pdf() => new DestinoPdf();
    }

    public static class UtilidadesImpresion
    {
        private static T Imprime<T>(IControladorImpresion p_controlador, string p_plantilla, IDestinoImpresion<T> p_destino, params string[] p_lineas) =>
            p_destino.Crea(p_controlador.Imprime(p_plantilla, p_lineas));

        public static T ImprimePedido<T>(IControladorImpresion controladorImpresion, string opcionSelec, string plantillaInforme, string empgrupo_cod, string emp_cod, string tipo, string ggpedtip_cod, int n_pedido, IDestinoImpresion<T> destino) =>
            Imprime(controladorImpresion, plantillaInforme, destino, $"Documento: PEDIDO {tipo}", $"Opción: {opcionSelec}", $"Tipo: {ggpedtip_cod}", $"Número: {n_pedido}", $"Empresa: {empgrupo_cod}/{emp_cod}");

        public static T ImprimeFactura<T>(IControladorImpresion controladorImpresion, string opcionSelec, string plantillaInforme, string empgrupo_cod, string emp_cod, string tipo, string factuTipo_cod, int n_factura, bool id_Fichero, IDestinoImpresion<T> destino) =>
            Imprime(controladorImpresion, plantillaInforme, destino, $"Documento: FACTURA {tipo}", $"Opción: {opcionSelec}", $"Tipo: {factuTipo_cod}", $"Número: {n_factura}", $"Empresa: {empgrupo_cod}/{emp_cod}");

        public static T ImprimeAlbaran<T>(IControladorImpresion controladorImpresion, string opcionSelec, string plantillaInforme, string empgrupo_cod, string emp_cod, string tipo, string ggalbtip_cod, int n_albaran, bool p_valorado, bool id_Fichero, IDestinoImpresion<T> destino) =>
            Imprime(controladorImpresion, plantillaInforme, destino, $"Documento: ALBARAN {tipo}", $"Opción: {opcionSelec}", $"Tipo: {ggalbtip_cod}", $"Número: {n_albaran}", $"Empresa: {empgrupo_cod}/{emp_cod}");
    }
}
