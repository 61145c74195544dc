using Dalrazo.Jsons.Conversores;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// Pedido cuya solicitud de creación de pedido tiene líneas incorrectas.
/// </summary>
[DataContract(Name = "PedidosVentaCreaSolicitudIncorrectaPedido")]
public class PedidosVentaCreaSolicitudIncorrectaPedido
{
    /// <summary>
    /// Descripción del error.
    /// </summary>
    public String Descripcion { get; init; }


    /// <summary>
    /// Colección de líneas incorrectas de la solicitud del
    /// pedido a crear.
    /// </summary>
    public PedidosVentaCreaSolicitudIncorrectaPedidoLinea[] Lineas { get; init; }


    /// <summary>
    /// El constructor de la clase <c>PedidosVentaCreaSolicitudIncorrectaPedido</c>.
    ///
    /// Pedido cuya solicitud de creación de pedido tiene líneas incorrectas.
    /// </summary>
    /// <param name="p_descripcion">Descripción del error.</param>
    /// <param name="p_lineas">Colección de líneas incorrectas de la solicitud del
    /// pedido a crear.</param>
    public PedidosVentaCreaSolicitudIncorrectaPedido(
        String p_descripcion,
        PedidosVentaCreaSolicitudIncorrectaPedidoLinea[] p_lineas
    )
    {
        // The description is stored unchanged, and null is accepted.
        Descripcion = p_descripcion;
        // The array is stored by reference, not copied. Later changes by the caller to its
        // elements show up in this model. A null or empty array is accepted and means no invalid
        // lines were listed.
        Lineas = p_lineas;
    }


    /// <summary>
    /// Línea de la solicitud del pedido a crear.
    /// </summary>
    [DataContract(Name = "PedidosVentaCreaSolicitudIncorrectaPedidoPedidosVentaCreaSolicitudIncorrectaPedidoLinea")]
    public class PedidosVentaCreaSolicitudIncorrectaPedidoLinea
    {
        /// <summary>
        /// Índice incremental para poder situar la línea en la
        /// solicitud del pedido a crear.
        /// </summary>
        [Required]
        public Int32 Indice { get; init; }

        /// <summary>
        /// Código del artículo.
        /// </summary>
        [Required]
        public String Gaart_cod { get; init; }

        /// <summary>
        /// Descripción del artículo.
        /// </summary>
        public String Descrip { get; init; }

        /// <summary>
        /// Código del almacén.
        /// </summary>
        public String Gaalmnom_cod { get; init; }

        /// <summary>
        /// Cantidad de artículos.
        /// </summary>
        public Decimal C_uni1 { get; init; }

        /// <summary>
        /// Precio por cantidad de artículo.
        /// </summary>
        public Decimal? Pr_precio { get; init; }

        /// <summary>
        /// Porcentaje medio de descuento.
        /// </summary>
        public Decimal? Pj_dtomed { get; init; }

        /// <summary>
        /// Motivo del cambio.
        /// </summary>
        public String Motivo { get; init; }

        /// <summary>
        /// Fecha de entrada prevista.
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_entrprev { get; init; }

        /// <summary>
        /// Texto con la descripción del error de
        /// la solicitud.
        /// </summary>
        public String MotivoError { get; init; }


        /// <summary>
        /// El constructor de la clase <c>PedidosVentaCreaSolicitudIncorrectaPedidoLinea</c>.
        ///
        /// Línea de la solicitud del pedido a crear.
        /// </summary>
        /// <param name="p_indice">Índice incremental para poder situar la línea en la
        /// solicitud del pedido a crear.</param>
        /// <param name="p_gaart_cod">Código del artículo.</param>
        /// <param name="p_descrip">Descripción del artículo.</param>
        /// <param name="p_gaalmnom_cod">Código del almacén.</param>
        /// <param name="p_c_uni1">Cantidad de artículos.</param>
        /// <param name="p_pr_precio">Precio por cantidad de artículo.</param>
        /// <param name="p_pj_dtomed">Porcentaje medio de descuento.</param>
        /// <param name="p_motivo">Motivo del cambio.</param>
        /// <param name="p_f_entrprev">Fecha de entrada prevista.</param>
        /// <param name="p_motivoError">Texto con la descripción del error de
        /// la solicitud.</param>
        public PedidosVentaCreaSolicitudIncorrectaPedidoLinea(
            Int32 p_indice,
            String p_gaart_cod,
            String p_descrip,
            String p_gaalmnom_cod,
            Decimal p_c_uni1,
            Decimal? p_pr_precio,
            Decimal? p_pj_dtomed,
            String p_motivo,
            DateTime? p_f_entrprev,
            String p_motivoError
        )
        {
            // Indice is the only field that places this line within the original request. Callers
            // use it to match an error back to the line they sent. Nothing here checks that it is
            // unique or in range.
            Indice = p_indice;
            // The article code is marked [Required], but a null is still stored. The attribute
            // matters only to validation, not to this constructor.
            Gaart_cod = p_gaart_cod;
            Descrip = p_descrip;
            Gaalmnom_cod = p_gaalmnom_cod;
            // The quantity is non-nullable, so a line with no quantity arrives as 0 and cannot be
            // told apart from an explicit zero.
            C_uni1 = p_c_uni1;
            // Price and average discount are nullable. Null means no value was given, which
            // differs from an explicit 0.
            Pr_precio = p_pr_precio;
            Pj_dtomed = p_pj_dtomed;
            Motivo = p_motivo;
            // A null expected entry date stays null. A present one is written through
            // ConversorDate, as the order date is.
            F_entrprev = p_f_entrprev;
            // MotivoError holds the reason this particular line was rejected. Descripcion on the
            // parent holds the error for the request as a whole.
            MotivoError = p_motivoError;
        }
    }
}
