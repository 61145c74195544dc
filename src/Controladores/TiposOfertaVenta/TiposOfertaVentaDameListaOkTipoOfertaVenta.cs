using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Microsoft.AspNetCore.Mvc;

namespace Dalrazo.Api.Modulo.B2B.Controladores.TiposOfertaVenta;

#region TiposOfertaVentaDameListaOkTipoOfertaVenta

/// <summary>
/// Respuesta de la acción TiposOfertaVentaDameLista
/// </summary>
[DataContract(Name = "TiposOfertaVentaDameListaOkTipoOfertaVenta")]
public class TiposOfertaVentaDameListaOkTipoOfertaVenta
{
    /// <summary>
    /// Código de tipo de oferta de venta
    /// </summary>
    [Required]
    public string Cod { get; init; }

    /// <summary>
    /// Descripción del tipo de oferta de venta
    /// </summary>
    [Required]
    public string Descrip { get; init; }

    /// <summary>
    /// Constructor con argumentos
    /// </summary>
    /// <param name="p_cod">Código del tipo de oferta de venta</param>
    /// <param name="p_descrip">Descripción del tipo de oferta de venta</param>
    public TiposOfertaVentaDameListaOkTipoOfertaVenta(
        string p_cod,
        string p_descrip
    ) {
        // Plain copy; the Required attributes do not check values set through this constructor.
        Cod = p_cod;
        Descrip = p_descrip;
    }

    #region Métodos estáticos

    /// <summary>
    /// Crea una nueva instancia a partir de un modelo de caso de uso
    /// </summary>
    /// <param name="p_valor"></param>
    /// <returns></returns>
    public static TiposOfertaVentaDameListaOkTipoOfertaVenta AModeloDeRespuesta(
        Abstracciones.B2B.CasosDeUso.TiposOfertaVenta.ITiposOfertaVentaDameLista.TipoOfertaVenta p_valor
    ) {
        // Null input gives null instead of an exception.
        if (p_valor != null) {
            return new TiposOfertaVentaDameListaOkTipoOfertaVenta(
                p_cod: p_valor.Cod,
                p_descrip: p_valor.Descrip
            );
        }

        return null;
    }

    /// <summary>
    /// Convierte los datos de una entidad del caso de uso a modelo a mostrar en la respuesta
    /// </summary>
    /// <param name="p_valor"></param>
    /// <returns></returns>
    public static TiposOfertaVentaDameListaOkTipoOfertaVenta DeModeloDeCasoDeUso(
        Abstracciones.B2B.CasosDeUso.TiposOfertaVenta.ITiposOfertaVentaDameLista.TipoOfertaVenta p_valor
    ) => AModeloDeRespuesta(p_valor);

    #endregion
}

#endregion
