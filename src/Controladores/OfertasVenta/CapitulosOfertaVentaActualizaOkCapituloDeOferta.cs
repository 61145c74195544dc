using System.ComponentModel.DataAnnotations;

using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// Resultado OK de actualización de capítulos de una oferta de venta.
    /// </summary>
    [DataContract(Name = "CapitulosOfertaVentaActualizaOkCapituloDeOferta")]
    public class CapitulosOfertaVentaActualizaOkCapituloDeOferta
    {
        /// <summary>
        /// Código del capítulo.
        /// </summary>
        public int Capitulo
        {
            // This is an int and not nullable, so a chapter always has a code, and that code can
            // be 0.
            get;
            init;
        }
        /// <summary>
        /// Descripción del capítulo.
        /// </summary>
        public string? Descrip
        {
            get;
            init;
        }
        /// <summary>
        /// Importe del capítulo.
        /// </summary>
        public decimal Importe
        {
            // The amount is a decimal, so it keeps the exact value the use case gives with no
            // binary rounding, for example 12.10 stays 12.10.
            get;
            init;
        }

        /// <summary>
        /// Only Descrip may be null, while Capitulo and Importe always carry a value, which can be
        /// zero.
        /// </summary>
        public CapitulosOfertaVentaActualizaOkCapituloDeOferta(int p_capitulo, string? p_descrip, decimal p_importe)
        {
            Capitulo = p_capitulo;
            Descrip = p_descrip;
            Importe = p_importe;
        }

        /// <summary>
        /// Convierte <see cref="Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta"/> en un <see cref="CapitulosOfertaVentaActualizaOkCapituloDeOferta"/>.
        /// </summary>
        /// <param name="p_valor"></param>
        public static CapitulosOfertaVentaActualizaOkCapituloDeOferta? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta? p_valor)
        {
            // The three values are copied unchanged with no recalculation of the amount, and a
            // null input chapter gives null.
            return (p_valor != null) ? new CapitulosOfertaVentaActualizaOkCapituloDeOferta(p_valor.Capitulo, p_valor.Descrip, p_valor.Importe) : null;
        }
        /// <summary>
        /// Convierte <see cref="Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta"/> en un <see cref="CapitulosOfertaVentaActualizaOkCapituloDeOferta"/>.
        /// </summary>
        /// <param name="p_valor"></param>
        public static CapitulosOfertaVentaActualizaOkCapituloDeOferta? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta? p_valor)
        {
            // This is kept as an alias of AModeloDeRespuesta, and any change to the mapping
            // belongs there.
            return AModeloDeRespuesta(p_valor);
        }
    }
}
