// Stand-in of the ERP's article images table ("imagenes_articulo").
namespace Dalrazo.Api.Host.Tablas;

public class ImagenArticulo
{
    public string Empgrupo_cod { get; set; } = "";

    public string Gaart_cod { get; set; } = "";

    public int Orden { get; set; }

    public string Fichero { get; set; } = "";

    public string? Descripcion { get; set; }

    public string? Observacion { get; set; }
}
