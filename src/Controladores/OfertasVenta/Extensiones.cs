/*
 * Turns use-case result objects of the sales-offer module into response models. Each method takes
 * one nested use-case type as its this receiver and forwards to the static mapper of the matching
 * response class, so the receiver's static type selects the response type. Most source types get
 * two methods, AModeloDeRespuesta and ModeloDeRespuesta, whose bodies are identical. The last two
 * source types get only ModeloDeRespuesta, which calls DeModeloDeCasoDeUso instead. Every call
 * names the response class, so it reaches that class's static method and not these extensions.
 */
namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

public static class Extensiones
{
    /// <summary>
    /// A null receiver is allowed, since extension methods can be called on null. What comes back
    /// then depends on the response class's own AModeloDeRespuesta.
    /// </summary>
    public static CapitulosOfertaVentaActualizaOkCapituloDeOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaActualizaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Same body as the method above, so call sites get the same result under either name.
    /// </summary>
    public static CapitulosOfertaVentaActualizaOkCapituloDeOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaActualiza.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaActualizaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The shown response class copies Capitulo, Descrip and Importe one to one and returns null
    /// when p_valor is null.
    /// </summary>
    public static CapitulosOfertaVentaCreaCreadoCapituloDeOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaCreaCreadoCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Alias of the method above; both reach the same static mapper.
    /// </summary>
    public static CapitulosOfertaVentaCreaCreadoCapituloDeOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaCrea.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaCreaCreadoCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Converts a chapter from the DameFicha use case. Null in gives null out, as the response
    /// class's null check shows.
    /// </summary>
    public static CapitulosOfertaVentaDameFichaOkCapituloDeOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameFicha.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaDameFichaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Keep this paired with the method above; changing one body alone would make the two names
    /// return different models.
    /// </summary>
    public static CapitulosOfertaVentaDameFichaOkCapituloDeOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameFicha.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaDameFichaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Converts one chapter from the DameLista use case; it takes a single item, not a collection.
    /// </summary>
    public static CapitulosOfertaVentaDameListaOkCapituloDeOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameLista.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaDameListaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Identical to the DameLista chapter method above.
    /// </summary>
    public static CapitulosOfertaVentaDameListaOkCapituloDeOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ICapitulosOfertaVentaDameLista.CapituloDeOferta p_valor)
    {
        return CapitulosOfertaVentaDameListaOkCapituloDeOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Copies all eight discount fields as they are, including the three currency fields. Importe
    /// is not recalculated from Base and Pj_dto.
    /// </summary>
    public static DescuentosOfertaVentaDameListaOkDescuento AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDescuentosOfertaVentaDameLista.Descuento p_valor)
    {
        return DescuentosOfertaVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Same result as the discount method above.
    /// </summary>
    public static DescuentosOfertaVentaDameListaOkDescuento ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDescuentosOfertaVentaDameLista.Descuento p_valor)
    {
        return DescuentosOfertaVentaDameListaOkDescuento.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Copies the thirteen address fields of an update result with no check or default applied, so
    /// null values reach the response unchanged.
    /// </summary>
    public static DireccionesOfertaVentaActualizaOkDireccion AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Direccion p_valor)
    {
        return DireccionesOfertaVentaActualizaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Alias of the address update mapping above.
    /// </summary>
    public static DireccionesOfertaVentaActualizaOkDireccion ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaActualiza.Direccion p_valor)
    {
        return DireccionesOfertaVentaActualizaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps an address creation result. The Crea, DameFicha and DameLista address methods differ
    /// only in receiver and return types.
    /// </summary>
    public static DireccionesOfertaVentaCreaCreadoDireccion AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaCrea.Direccion p_valor)
    {
        return DireccionesOfertaVentaCreaCreadoDireccion.AModeloDeRespuesta(p_valor);
    }

    public static DireccionesOfertaVentaCreaCreadoDireccion ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaCrea.Direccion p_valor)
    {
        return DireccionesOfertaVentaCreaCreadoDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps an address from the DameFicha use case to its own response class.
    /// </summary>
    public static DireccionesOfertaVentaDameFichaOkDireccion AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaDameFicha.Direccion p_valor)
    {
        return DireccionesOfertaVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    public static DireccionesOfertaVentaDameFichaOkDireccion ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaDameFicha.Direccion p_valor)
    {
        return DireccionesOfertaVentaDameFichaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps one address from the DameLista use case.
    /// </summary>
    public static DireccionesOfertaVentaDameListaOkDireccion AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaDameLista.Direccion p_valor)
    {
        return DireccionesOfertaVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    public static DireccionesOfertaVentaDameListaOkDireccion ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IDireccionesOfertaVentaDameLista.Direccion p_valor)
    {
        return DireccionesOfertaVentaDameListaOkDireccion.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The line methods follow the same pattern, with one response class for each of the Actualiza,
    /// Crea, DameFicha and DameLista use cases.
    /// </summary>
    public static LineasCapituloOfertaVentaActualizaOkLinea AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaActualiza.Linea p_valor)
    {
        return LineasCapituloOfertaVentaActualizaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasCapituloOfertaVentaActualizaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaActualiza.Linea p_valor)
    {
        return LineasCapituloOfertaVentaActualizaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps a line returned by the line creation use case.
    /// </summary>
    public static LineasCapituloOfertaVentaCreaOkLinea AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaCrea.Linea p_valor)
    {
        return LineasCapituloOfertaVentaCreaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasCapituloOfertaVentaCreaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaCrea.Linea p_valor)
    {
        return LineasCapituloOfertaVentaCreaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps a line from the DameFicha use case.
    /// </summary>
    public static LineasCapituloOfertaVentaDameFichaOkLinea AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaDameFicha.Linea p_valor)
    {
        return LineasCapituloOfertaVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasCapituloOfertaVentaDameFichaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaDameFicha.Linea p_valor)
    {
        return LineasCapituloOfertaVentaDameFichaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps one line from the DameLista use case.
    /// </summary>
    public static LineasCapituloOfertaVentaDameListaOkLinea AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaDameLista.Linea p_valor)
    {
        return LineasCapituloOfertaVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    public static LineasCapituloOfertaVentaDameListaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.ILineasCapituloOfertaVentaDameLista.Linea p_valor)
    {
        return LineasCapituloOfertaVentaDameListaOkLinea.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps the offer returned by the creation use case to the creation response.
    /// </summary>
    public static OfertasVentaCreaCreadoOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaCrea.Oferta p_valor)
    {
        return OfertasVentaCreaCreadoOferta.AModeloDeRespuesta(p_valor);
    }

    public static OfertasVentaCreaCreadoOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaCrea.Oferta p_valor)
    {
        return OfertasVentaCreaCreadoOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The receiver type is nested in Resultados of the list use case, so this converts one
    /// revision of a list result, not the whole result.
    /// </summary>
    public static OfertasVentaDameListaOkRevision AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaDameLista.Resultados.ResultadosRevision p_valor)
    {
        return OfertasVentaDameListaOkRevision.AModeloDeRespuesta(p_valor);
    }

    public static OfertasVentaDameListaOkRevision ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaDameLista.Resultados.ResultadosRevision p_valor)
    {
        return OfertasVentaDameListaOkRevision.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The source is the offer from the Valida use case, and the target class is named plainly
    /// Oferta.
    /// </summary>
    public static Oferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta p_valor)
    {
        return Oferta.AModeloDeRespuesta(p_valor);
    }

    public static Oferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta p_valor)
    {
        return Oferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps the offer returned by the update use case.
    /// </summary>
    public static OfertaVentaActualizaOkOferta AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta p_valor)
    {
        return OfertaVentaActualizaOkOferta.AModeloDeRespuesta(p_valor);
    }

    public static OfertaVentaActualizaOkOferta ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertaVentaActualiza.Oferta p_valor)
    {
        return OfertaVentaActualizaOkOferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps one surcharge from the DameLista use case.
    /// </summary>
    public static RecargosOfertaVentaDameListaOkRecargo AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRecargosOfertaVentaDameLista.Recargo p_valor)
    {
        return RecargosOfertaVentaDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }

    public static RecargosOfertaVentaDameListaOkRecargo ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRecargosOfertaVentaDameLista.Recargo p_valor)
    {
        return RecargosOfertaVentaDameListaOkRecargo.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Confirming a revision yields a Pedido, so the receiver and response here are an order, not a
    /// revision.
    /// </summary>
    public static RevisionesOfertaVentaConfirmaOkPedido AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaConfirma.Pedido p_valor)
    {
        return RevisionesOfertaVentaConfirmaOkPedido.AModeloDeRespuesta(p_valor);
    }

    public static RevisionesOfertaVentaConfirmaOkPedido ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaConfirma.Pedido p_valor)
    {
        return RevisionesOfertaVentaConfirmaOkPedido.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps the revision produced by the copy use case.
    /// </summary>
    public static RevisionesOfertaVentaCopiaCreadoRevision AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCopia.Revision p_valor)
    {
        return RevisionesOfertaVentaCopiaCreadoRevision.AModeloDeRespuesta(p_valor);
    }

    public static RevisionesOfertaVentaCopiaCreadoRevision ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCopia.Revision p_valor)
    {
        return RevisionesOfertaVentaCopiaCreadoRevision.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps the revision produced by the create use case.
    /// </summary>
    public static RevisionesOfertaVentaCreaCreadoRevision AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCrea.Revision p_valor)
    {
        return RevisionesOfertaVentaCreaCreadoRevision.AModeloDeRespuesta(p_valor);
    }

    public static RevisionesOfertaVentaCreaCreadoRevision ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaCrea.Revision p_valor)
    {
        return RevisionesOfertaVentaCreaCreadoRevision.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// Maps a revision from the DameFicha use case.
    /// </summary>
    public static RevisionesOfertaVentaDameFichaOkRevision AModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaDameFicha.Revision p_valor)
    {
        return RevisionesOfertaVentaDameFichaOkRevision.AModeloDeRespuesta(p_valor);
    }

    public static RevisionesOfertaVentaDameFichaOkRevision ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IRevisionesOfertaVentaDameFicha.Revision p_valor)
    {
        return RevisionesOfertaVentaDameFichaOkRevision.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The validation line types have only ModeloDeRespuesta, and it calls DeModeloDeCasoDeUso
    /// rather than AModeloDeRespuesta.
    /// </summary>
    public static ValidacionesActualizaLineaCapituloOfertaVentaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IValidacionesActualizaLineaCapituloOfertaVenta.Linea p_valor)
    {
        return ValidacionesActualizaLineaCapituloOfertaVentaOkLinea.DeModeloDeCasoDeUso(p_valor);
    }

    /// <summary>
    /// Same single-method pattern for the create-line validation result.
    /// </summary>
    public static ValidacionesCreaLineaCapituloOfertaVentaOkLinea ModeloDeRespuesta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IValidacionesCreaLineaCapituloOfertaVenta.Linea p_valor)
    {
        return ValidacionesCreaLineaCapituloOfertaVentaOkLinea.DeModeloDeCasoDeUso(p_valor);
    }
}
