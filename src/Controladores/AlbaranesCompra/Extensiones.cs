using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// extensiones para i/o
/// </summary>
public static class Extensiones
{

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static AlbaranesCompraDameFichaOkAlbaran? AModeloDeRespuesta(
        this IAlbaranesCompraDameFicha.Albaran? p_valor
    )
    {
        // As an extension on a nullable receiver it can be called on a null reference without a
        // NullReferenceException at the call site. The null then goes to AModeloDeRespuesta, which
        // returns null for it.
        return AlbaranesCompraDameFichaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static AlbaranesCompraDameFichaOkAlbaran? ModeloDeRespuesta(
        this IAlbaranesCompraDameFicha.Albaran? p_valor
    )
    {
        // Same conversion as AModeloDeRespuesta under a second name. Both must keep delegating to
        // the same method so callers of either get identical output.
        return AlbaranesCompraDameFichaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static AlbaranesCompraDameListaOkAlbaran? AModeloDeRespuesta(
        this IAlbaranesCompraDameLista.Albaran? p_valor
    )
    {
        // Delegates unchanged. Null handling and enum mapping come from
        // AlbaranesCompraDameListaOkAlbaran.AModeloDeRespuesta.
        return AlbaranesCompraDameListaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static AlbaranesCompraDameListaOkAlbaran? ModeloDeRespuesta(
        this IAlbaranesCompraDameLista.Albaran? p_valor
    )
    {
        // Alias of the list conversion above. Keep the two in step.
        return AlbaranesCompraDameListaOkAlbaran.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DescuentosAlbaranCompraDameListaOkDescuento? AModeloDeRespuesta(
        this IDescuentosAlbaranCompraDameLista.Descuento? p_valor
    )
    {
        // Delegates to the discount model's converter. The receiver may be null, and whatever that
        // converter does with null is what callers get.
        return DescuentosAlbaranCompraDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DescuentosAlbaranCompraDameListaOkDescuento? ModeloDeRespuesta(
        this IDescuentosAlbaranCompraDameLista.Descuento? p_valor
    )
    {
        // Second name for the discount conversion. It must stay equivalent to AModeloDeRespuesta.
        return DescuentosAlbaranCompraDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DireccionesAlbaranCompraDameFichaOkDireccion? AModeloDeRespuesta(
        this IDireccionesAlbaranCompraDameFicha.Direccion? p_valor
    )
    {
        // Single-address conversion. Behaviour comes entirely from
        // DireccionesAlbaranCompraDameFichaOkDireccion.
        return DireccionesAlbaranCompraDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DireccionesAlbaranCompraDameFichaOkDireccion? ModeloDeRespuesta(
        this IDireccionesAlbaranCompraDameFicha.Direccion? p_valor
    )
    {
        // Alias of the single-address conversion above.
        return DireccionesAlbaranCompraDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DireccionesAlbaranCompraDameListaOkDireccion? AModeloDeRespuesta(
        this IDireccionesAlbaranCompraDameLista.Direccion? p_valor
    )
    {
        // Conversion for an item in the address list. It targets the list model, not the
        // single-address model, even though the source shapes are similar.
        return DireccionesAlbaranCompraDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static DireccionesAlbaranCompraDameListaOkDireccion? ModeloDeRespuesta(
        this IDireccionesAlbaranCompraDameLista.Direccion? p_valor
    )
    {
        // Alias of the address-list conversion above.
        return DireccionesAlbaranCompraDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static LineasAlbaranCompraDameFichaOkLinea? AModeloDeRespuesta(
        this ILineasAlbaranCompraDameFicha.Linea? p_valor
    )
    {
        // Single-line conversion. It targets LineasAlbaranCompraDameFichaOkLinea, not the list
        // model.
        return LineasAlbaranCompraDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static LineasAlbaranCompraDameFichaOkLinea? ModeloDeRespuesta(
        this ILineasAlbaranCompraDameFicha.Linea? p_valor
    )
    {
        // Alias of the single-line conversion above.
        return LineasAlbaranCompraDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static LineasAlbaranCompraDameListaOkLinea? AModeloDeRespuesta(
        this ILineasAlbaranCompraDameLista.Linea? p_valor
    )
    {
        // Conversion for an item in the line list. Output depends only on
        // LineasAlbaranCompraDameListaOkLinea.
        return LineasAlbaranCompraDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static LineasAlbaranCompraDameListaOkLinea? ModeloDeRespuesta(
        this ILineasAlbaranCompraDameLista.Linea? p_valor
    )
    {
        // Alias of the line-list conversion above.
        return LineasAlbaranCompraDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static RecargosAlbaranCompraDameListaOkRecargo? AModeloDeRespuesta(
        this IRecargosAlbaranCompraDameLista.Recargo? p_valor
    )
    {
        // Surcharge conversion. It delegates to the surcharge model's converter with the possibly
        // null receiver.
        return RecargosAlbaranCompraDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// de CU a IO
    /// </summary>
    public static RecargosAlbaranCompraDameListaOkRecargo? ModeloDeRespuesta(
        this IRecargosAlbaranCompraDameLista.Recargo? p_valor
    )
    {
        // Second name for the surcharge conversion. It must stay equivalent to AModeloDeRespuesta.
        return RecargosAlbaranCompraDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }
}
