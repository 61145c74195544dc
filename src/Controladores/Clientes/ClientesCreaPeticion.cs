using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

/// <summary>
/// Modelo de la petición de creación de un cliente.
/// </summary>
[DataContract(Name = nameof(ClientesCreaCliente))]
public class ClientesCreaCliente
{
    /// <summary>
    /// Razón social del cliente.
    /// </summary>
    [Required]
    public string Ggclipr_nom { get; set; }
    /// <summary>
    /// Required by model validation, so a request without this code is rejected before the use case
    /// runs.
    /// </summary>
    [Required]
    public string Rsocial_cod { get; set; }
    public string Rsocial_nom { get; set; }
    /// <summary>
    /// Página web principal
    /// </summary>
    public string Web { get; set; }
    /// <summary>
    /// Moneda utilizada por el cliente.
    /// </summary>
    public string Monedas_cod { get; set; }
    /// <summary>
    /// Idioma utilizado por el cliente.
    /// </summary>
    public string Idiomas_cod { get; set; }

}

public static class ClientesCreaExtensiones
{
    /// <summary>
    /// Unpacks the request body into the use case's positional arguments; the order must match the
    /// use case signature exactly, since adjacent string parameters would swap silently.
    /// </summary>
    public static IClientesCrea.Cliente Ejecuta(this IClientesCrea p_casoDeUso, String p_empgrupo_cod, String p_emp_cod, ClientesCreaCliente p_peticion)
    {
        return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_peticion.Ggclipr_nom, p_peticion.Rsocial_cod, p_peticion.Rsocial_nom, p_peticion.Web, p_peticion.Monedas_cod, p_peticion.Idiomas_cod);
    }
}
