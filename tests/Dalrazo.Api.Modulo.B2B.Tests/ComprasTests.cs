/*
 * Checks the supplier-facing purchase routes of company DAL/01 by sending GET requests as the
 * supplier user and comparing fields of the parsed JSON. Every request goes through the Proveedor
 * client, so all expected rows assume that user's scope. Documents AC/3, FC/2 and PC/3 are missing
 * from the lists, and they are the ones the 403 theory requests directly. The 404 theory covers
 * unknown numbers, types, line numbers, address types and companies. For each document kind, the
 * sub-routes for lines, discounts, surcharges and addresses are checked next to the header.
 */
namespace Dalrazo.Api.Modulo.B2B.Tests;

/// <summary>Purchase delivery notes, invoices and orders of the supplier user (supplier 500 of
/// DAL/01): headers with amounts from their lines, lines, discounts, surcharges and addresses.</summary>
public class ComprasTests(Servidor p_servidor) : IClassFixture<Servidor>
{
    private HttpClient Proveedor => p_servidor.Como(Servidor.Proveedor);

    /// <summary>
    /// Lee sends a GET as the supplier and passes the response to Json without an expected status,
    /// unlike the error tests, which pass 403 or 404.
    /// </summary>
    private async Task<System.Text.Json.JsonElement> Lee(string p_ruta) => await Proveedor.GetAsync(p_ruta).Json();

    // Delivery notes.

    [Fact]
    public async Task LaListaDeAlbaranesSoloTieneLosDelProveedor()
    {
        // Sorting by n_albaran keeps the comparison independent of the default order. Number 3 is
        // absent because it is another supplier's note, which the 403 theory requests directly.
        var albaranes = await Lee("/albaranes-compra/DAL/01?orden=n_albaran");

        Assert.Equal(["1", "2", "4"], albaranes.Valores("n_albaran"));
    }

    [Fact]
    public async Task LaFichaDelAlbaranSumaLineasDescuentosEImpuestos()
    {
        var albaran = await Lee("/albaranes-compra/DAL/01/AC/1");

        // Worked numbers: lines of 80.00 less the 1.60 discount leave 78.40, so the expected total
        // of 94.86 adds 16.46 on top of that net amount.
        Assert.Equal(80.00m, albaran.GetProperty("importe_lineas").GetDecimal());
        Assert.Equal(1.60m, albaran.GetProperty("importe_dto").GetDecimal());
        Assert.Equal(94.86m, albaran.GetProperty("importe_total").GetDecimal());
    }

    [Fact]
    public async Task LasLineasDelAlbaran()
    {
        Assert.Equal(["TOR-M8", "TUE-M8"], (await Lee("/albaranes-compra/DAL/01/AC/1/lineas")).Valores("gaart_cod"));
    }

    [Fact]
    public async Task UnaLineaDelAlbaran()
    {
        var linea = await Lee("/albaranes-compra/DAL/01/AC/2/lineas/1");

        Assert.Equal(38.00m, linea.GetProperty("importe").GetDecimal());
    }

    [Fact]
    public async Task LosDescuentosDelAlbaran()
    {
        // Amounts in sub-lists are compared as text with two decimals, so the trailing zero of
        // 1.60 matters. The value matches the header's importe_dto above.
        Assert.Equal(["1.60"], (await Lee("/albaranes-compra/DAL/01/AC/1/descuentos")).Valores("importe"));
    }

    [Fact]
    public async Task LosRecargosDelAlbaran()
    {
        Assert.Equal(["POR"], (await Lee("/albaranes-compra/DAL/01/AC/4/recargos")).Valores("ggdtotip_cod"));
    }

    [Fact]
    public async Task LasDireccionesDelAlbaran()
    {
        Assert.Equal(["ENV", "FAC"], (await Lee("/albaranes-compra/DAL/01/AC/1/direcciones")).Valores("tipo"));
    }

    [Fact]
    public async Task UnaDireccionDelAlbaran()
    {
        Assert.Equal("ADM", (await Lee("/albaranes-compra/DAL/01/AC/1/direcciones/FAC")).GetProperty("rsocdir_cod").GetString());
    }

    // Invoices.

    [Fact]
    public async Task LaListaDeFacturasSoloTieneLasDelProveedor()
    {
        Assert.Equal(["1", "3"], (await Lee("/facturas-compra/DAL/01?orden=n_factura")).Valores("n_factura"));
        // filtros takes field=value. Filtering by clasifPro1=FERR keeps both of this supplier's
        // invoices, so the result equals the unfiltered list.
        Assert.Equal(["1", "3"], (await Lee("/facturas-compra/DAL/01?orden=n_factura&filtros=clasifPro1=FERR")).Valores("n_factura"));
    }

    [Fact]
    public async Task LaFichaDeLaFacturaDaLoPendienteYLaDireccionDeFacturacion()
    {
        var factura = await Lee("/facturas-compra/DAL/01/FC/3");

        Assert.Equal(37.75m, factura.GetProperty("importe_pdte").GetDecimal());
        Assert.Equal("Calle del Hierro 7", factura.GetProperty("direccion_fac").GetProperty("dir").GetString());
    }

    [Fact]
    public async Task LasLineasDeLaFacturaDicenDeQueAlbaranVienen()
    {
        // Both lines of invoice 1 come from delivery note 1, which itself has two lines.
        Assert.Equal(["1", "1"], (await Lee("/facturas-compra/DAL/01/FC/1/lineas")).Valores("n_albaran"));
    }

    [Fact]
    public async Task LosDescuentosDeLaFactura()
    {
        Assert.Equal(["PP"], (await Lee("/facturas-compra/DAL/01/FC/1/descuentos")).Valores("ggdtotip_cod"));
    }

    [Fact]
    public async Task LosRecargosDeLaFactura()
    {
        Assert.Equal(["1.20"], (await Lee("/facturas-compra/DAL/01/FC/3/recargos")).Valores("importe"));
    }

    // Orders.

    [Fact]
    public async Task LaListaDePedidosSePaginaYFiltra()
    {
        // Sorting by ggpedtip_cod puts PC before PU, and elementos=1 keeps only the first row, so
        // order 2 of type PC is the first row matching ggestado_cod=P.
        Assert.Equal(["2"], (await Lee("/pedidos-compra/DAL/01?filtros=ggestado_cod=P&orden=ggpedtip_cod&elementos=1")).Valores("n_pedido"));
    }

    [Fact]
    public async Task LaFichaDelPedidoSumaSusRecargos()
    {
        var pedido = await Lee("/pedidos-compra/DAL/01/PU/1");

        Assert.Equal(0.75m, pedido.GetProperty("importe_rec").GetDecimal());
        Assert.Equal(19.06m, pedido.GetProperty("importe_total").GetDecimal());
    }

    [Fact]
    public async Task LasLineasDelPedido()
    {
        // The expected order is not alphabetical by article code, so any change in the default
        // line order fails this test.
        Assert.Equal(["TOR-M8", "ARA-8"], (await Lee("/pedidos-compra/DAL/01/PC/2/lineas")).Valores("gaart_cod"));
    }

    [Fact]
    public async Task UnaLineaDelPedido()
    {
        var linea = await Lee("/pedidos-compra/DAL/01/PC/2/lineas/1");

        Assert.Equal(95.00m, linea.GetProperty("importe").GetDecimal());
        Assert.Equal("2026-12-20", linea.GetProperty("f_entrprev").GetString());
    }

    [Fact]
    public async Task LosDescuentosDelPedido()
    {
        Assert.Equal(["115.00"], (await Lee("/pedidos-compra/DAL/01/PC/2/descuentos")).Valores("base"));
    }

    [Fact]
    public async Task LosRecargosDelPedido()
    {
        Assert.Equal(["URG"], (await Lee("/pedidos-compra/DAL/01/PU/1/recargos")).Valores("ggdtotip_cod"));
    }

    [Fact]
    public async Task LasDireccionesDelPedido()
    {
        Assert.Equal(["ENV", "FAC"], (await Lee("/pedidos-compra/DAL/01/PC/2/direcciones")).Valores("tipo"));
    }

    [Fact]
    public async Task UnaDireccionDelPedido()
    {
        Assert.Equal("CEN", (await Lee("/pedidos-compra/DAL/01/PC/2/direcciones/ENV")).GetProperty("rsocdir_cod").GetString());
    }

    // Error paths.

    [Theory]
    [InlineData("/albaranes-compra/DAL/01/AC/3")]
    [InlineData("/albaranes-compra/DAL/01/AC/3/lineas")]
    [InlineData("/albaranes-compra/DAL/01/AC/3/recargos")]
    [InlineData("/facturas-compra/DAL/01/FC/2")]
    [InlineData("/facturas-compra/DAL/01/FC/2/descuentos")]
    [InlineData("/pedidos-compra/DAL/01/PC/3")]
    [InlineData("/pedidos-compra/DAL/01/PC/3/lineas/1")]
    [InlineData("/pedidos-compra/DAL/01/PC/3/direcciones")]
    public async Task ElDocumentoDeOtroProveedorEs403(string p_ruta)
    {
        // Documents that exist but belong to another supplier answer 403, both on the header and
        // on every sub-route tried, rather than 404 or an empty list.
        await Proveedor.GetAsync(p_ruta).Json(403);
    }

    [Theory]
    [InlineData("/albaranes-compra/DAL/01/AC/99")]
    [InlineData("/albaranes-compra/DAL/01/AC/1/lineas/9")]
    [InlineData("/albaranes-compra/DAL/01/AC/2/direcciones/FAC")]
    [InlineData("/facturas-compra/DAL/01/FC/99/lineas")]
    [InlineData("/facturas-compra/DAL/01/FC/99/recargos")]
    [InlineData("/pedidos-compra/DAL/01/XX/1")]
    [InlineData("/pedidos-compra/DAL/01/PC/2/lineas/9")]
    [InlineData("/pedidos-compra/DAL/01/PU/1/direcciones/FAC")]
    [InlineData("/pedidos-compra/DAL/09")]
    public async Task UnDocumentoQueNoExisteEs404(string p_ruta)
    {
        // Each row misses a different key part: the document number, a line number, an address
        // type, the document type XX, or company 09. Sub-routes of a missing invoice also give 404
        // rather than an empty array.
        await Proveedor.GetAsync(p_ruta).Json(404);
    }
}
