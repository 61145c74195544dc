/*
 * Request body for creating a client address. The properties are settable for binding, Dir is
 * required and Email must pass the EmailAddress check. There is no address code field, and
 * province and country come only as codes.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "DireccionesClienteCreaDireccion")]
public class DireccionesClienteCreaDireccion
{
    public string? Rsocdir_nom { get; set; }
    [Required]
    public string? Dir { get; set; }
    public string? Cod_postal { get; set; }
    public string? Poblac_cod { get; set; }
    public string? Poblac_nom { get; set; }
    public string? Provi_cod { get; set; }
    public string? Paises_cod { get; set; }
    public string? Telefono { get; set; }
    [EmailAddress]
    public string? Email { get; set; }
    public string? Telefax { get; set; }
}
