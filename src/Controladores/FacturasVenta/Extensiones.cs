using Dalrazo.CasosDeUso.Excepciones;
using System.ComponentModel.DataAnnotations;

using SdkModelo = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista;

namespace Dalrazo.Api.Modulo.B2B.Controladores.FacturasVenta
{
  /// <summary>
  /// Each pair of methods, AModeloDeRespuesta and ModeloDeRespuesta, calls the same static
  /// converter on the response class, so both names give identical results, including for null
  /// input. The overload is chosen by the static type of the argument. Calling one of these methods
  /// directly with an untyped null literal is therefore ambiguous and will not compile, so the
  /// argument must have a typed source. Adding a new converted type means adding both names, so
  /// that callers using either spelling keep working.
  /// </summary>
  public static class Extensiones {

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento en un descuentosFacturaVentaDameListaOkDescuento
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static DescuentosFacturaVentaDameListaOkDescuento AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento p_valor ) => DescuentosFacturaVentaDameListaOkDescuento.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento en un descuentosFacturaVentaDameListaOkDescuento
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static DescuentosFacturaVentaDameListaOkDescuento ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IDescuentosFacturaVentaDameLista.Descuento p_valor ) => DescuentosFacturaVentaDameListaOkDescuento.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameFicha.Factura en un facturasVentaDameFichaOkFactura
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static FacturasVentaDameFichaOkFactura AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameFicha.Factura p_valor ) => FacturasVentaDameFichaOkFactura.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameFicha.Factura en un facturasVentaDameFichaOkFactura
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static FacturasVentaDameFichaOkFactura ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameFicha.Factura p_valor ) => FacturasVentaDameFichaOkFactura.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameLista.Resultados.ResultadosFactura en un facturasVentaDameListaOkFactura
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static FacturasVentaDameListaOkFactura AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameLista.Resultados.ResultadosFactura p_valor ) => FacturasVentaDameListaOkFactura.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameLista.Resultados.ResultadosFactura en un facturasVentaDameListaOkFactura
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static FacturasVentaDameListaOkFactura ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IFacturasVentaDameLista.Resultados.ResultadosFactura p_valor ) => FacturasVentaDameListaOkFactura.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.ILineasFacturaVentaDameLista.Linea en un lineasFacturaVentaDameListaOkLinea
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static LineasFacturaVentaDameListaOkLinea AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.ILineasFacturaVentaDameLista.Linea p_valor ) => LineasFacturaVentaDameListaOkLinea.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.ILineasFacturaVentaDameLista.Linea en un lineasFacturaVentaDameListaOkLinea
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static LineasFacturaVentaDameListaOkLinea ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.ILineasFacturaVentaDameLista.Linea p_valor ) => LineasFacturaVentaDameListaOkLinea.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IRecargosFacturaVentaDameLista.Recargo en un recargosFacturaVentaDameListaOkRecargo
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static RecargosFacturaVentaDameListaOkRecargo AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IRecargosFacturaVentaDameLista.Recargo p_valor ) => RecargosFacturaVentaDameListaOkRecargo.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IRecargosFacturaVentaDameLista.Recargo en un recargosFacturaVentaDameListaOkRecargo
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static RecargosFacturaVentaDameListaOkRecargo ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IRecargosFacturaVentaDameLista.Recargo p_valor ) => RecargosFacturaVentaDameListaOkRecargo.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro en un vencimientosFacturaVentaDameListaOkCobro
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static VencimientosFacturaVentaDameListaOkCobro AModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro p_valor ) => VencimientosFacturaVentaDameListaOkCobro.AModeloDeRespuesta( p_valor );

    /// <summary>
    /// Convierte un Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro en un vencimientosFacturaVentaDameListaOkCobro
    /// </summary>
    /// <param name="p_valor">Valor</param>
    public static VencimientosFacturaVentaDameListaOkCobro ModeloDeRespuesta( this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.FacturasVenta.IVencimientosFacturaVentaDameLista.Resultados.ResultadosCobro p_valor ) => VencimientosFacturaVentaDameListaOkCobro.AModeloDeRespuesta( p_valor );
  }

}
