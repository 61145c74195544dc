/*
 * Shapes the address returned after a client address is updated. It copies all thirteen use-case
 * fields one to one: address code and name, street, postal code, the codes and names of town,
 * province and country, then phone, email and fax. A null source gives a null result, and
 * DeModeloDeCasoDeUso only forwards to AModeloDeRespuesta.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

[DataContract(Name = "DireccionesClienteActualizaOkDireccion")]
public class DireccionesClienteActualizaOkDireccion
{
    /// <summary>
    /// Only Rsocdir_cod is marked Required. The constructor does not check it, so a null code from
    /// the use case still reaches the response.
    /// </summary>
    [Required]
    public string? Rsocdir_cod { get; init; }
    public string? Rsocdir_nom { get; init; }
    public string? Dir { get; init; }
    public string? Cod_postal { get; init; }
    public string? Poblac_cod { get; init; }
    public string? Poblac_nom { get; init; }
    public string? Provi_cod { get; init; }
    public string? Provi_nom { get; init; }
    public string? Paises_cod { get; init; }
    public string? Paises_nom { get; init; }
    public string? Telefono { get; init; }
    public string? Email { get; init; }
    public string? Telefax { get; init; }

    public DireccionesClienteActualizaOkDireccion(string? p_rsocdir_cod, string? p_rsocdir_nom, string? p_dir, string? p_cod_postal, string? p_poblac_cod, string? p_poblac_nom, string? p_provi_cod, string? p_provi_nom, string? p_paises_cod, string? p_paises_nom, string? p_telefono, string? p_email, string? p_telefax)
    {
        Rsocdir_cod = p_rsocdir_cod;
        Rsocdir_nom = p_rsocdir_nom;
        Dir = p_dir;
        Cod_postal = p_cod_postal;
        Poblac_cod = p_poblac_cod;
        Poblac_nom = p_poblac_nom;
        Provi_cod = p_provi_cod;
        Provi_nom = p_provi_nom;
        Paises_cod = p_paises_cod;
        Paises_nom = p_paises_nom;
        Telefono = p_telefono;
        Email = p_email;
        Telefax = p_telefax;
    }

    public static DireccionesClienteActualizaOkDireccion? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Direccion? p_valor)
    {
        return p_valor is null
            ? null
            : new DireccionesClienteActualizaOkDireccion(p_rsocdir_cod: p_valor.Rsocdir_cod, p_rsocdir_nom: p_valor.Rsocdir_nom, p_dir: p_valor.Dir, p_cod_postal: p_valor.Cod_postal, p_poblac_cod: p_valor.Poblac_cod, p_poblac_nom: p_valor.Poblac_nom, p_provi_cod: p_valor.Provi_cod, p_provi_nom: p_valor.Provi_nom, p_paises_cod: p_valor.Paises_cod, p_paises_nom: p_valor.Paises_nom, p_telefono: p_valor.Telefono, p_email: p_valor.Email, p_telefax: p_valor.Telefax);
    }

    public static DireccionesClienteActualizaOkDireccion? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteActualiza.Direccion? p_valor)
        => AModeloDeRespuesta(p_valor);
}
