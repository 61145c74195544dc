/*
 * Request body for creating an order address. Dir is required, and Email, when present, must have
 * a valid format. It carries no Tipo because the address kind is passed to Ejecuta as its own
 * argument.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

[DataContract(Name = "DireccionesPedidosVentaCreaDireccion")]
public class DireccionesPedidosVentaCreaDireccion
{
    public string Rsocdir_nom { get; set; }

    [Required]
    public string Dir { get; set; }

    public string Cod_postal { get; set; }

    public string Poblac_cod { get; set; }

    public string Poblac_nom { get; set; }

    public string Provi_cod { get; set; }

    public string Paises_cod { get; set; }

    public string Telefono { get; set; }

    [EmailAddress]
    public string Email { get; set; }

    public string Telefax { get; set; }
}
