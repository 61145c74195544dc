using System.Text.Json.Serialization;

namespace Dalrazo.Api.Abstracciones.B2B.Servicios;

/// <summary>The company's settings sections, as stored or else their defaults.</summary>
public interface IServicioDeAjustes
{
    AjustesDocumentos Documentos(string p_empgrupo_cod, string p_emp_cod);

    ValoresCatalogo Catalogo(string p_empgrupo_cod, string p_emp_cod);

    AjustesCatalogo Catalogos(string p_empgrupo_cod, string p_emp_cod);

    /// <summary>The DOCUMENTOS section.</summary>
    public record AjustesDocumentos(
        AjustesDocumentos.AjustesCambioPrecioDescuento CambioPrecioDescuento,
        AjustesDocumentos.AjustesCarrito Carrito,
        AjustesDocumentos.AjustesDescargaDocumentos DescargaDocumentos,
        AjustesDocumentos.AjustesTiposDocumento Documentos,
        AjustesDocumentos.AjustesEstados Estados,
        AjustesDocumentos.AjustesMotivosRechazo MotivosRechazo)
    {
        /// <summary>Stored by name ("Nunca", "NumPedidoLineas").</summary>
        [JsonConverter(typeof(JsonStringEnumConverter))]
        public enum Permitir { Nunca, NumPedidoLineas }

        public record AjustesCambioPrecioDescuento(Permitir Permitir);

        /// <summary>The offer type whose orders the cart makes.</summary>
        public record AjustesCarrito(string TipoOferta);

        /// <summary>The report options of each printed document.</summary>
        public record AjustesDescargaDocumentos(string Pedido, string Factura, string Albaran);

        public record AjustesTiposDocumento(string[] TipoOferta, string[] TipoPedido);

        public record AjustesEstados(string[] EstadoOfer);

        public record AjustesMotivosRechazo(string Clatip, string EstadoRech);
    }

    /// <summary>The CATALOGO section, as the menu reads it.</summary>
    public record AjustesCatalogo(AjustesCatalogo.AjustesMenu Menu)
    {
        public record AjustesMenu(ClasificacionCatalogo[] ClasificacionCatalogo, ClasificacionMenu[] ClasificacionMenu);

        public record ClasificacionCatalogo(string ClatipCat);

        public record ClasificacionMenu(string ClatipMenu);
    }

    /// <summary>The CATALOGO section, as a whole.</summary>
    public record ValoresCatalogo;
}
