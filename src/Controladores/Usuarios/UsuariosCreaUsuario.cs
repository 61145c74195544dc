/*
 * Defines the request bodies for creating a user: an abstract base with the four shared fields and
 * two concrete shapes. Each shape redeclares those fields with new to attach validation, and adds
 * Xxx_cod as a string for administrators and as a nullable int for agents or clients.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Usuarios;

#region UsuariosCreaUsuario

/// <summary>
/// Datos necesarios para crear un usuario
/// </summary>
public abstract class UsuariosCreaUsuario
{
    public string Email { get; set; }
    public string Tip_user { get; set; }
    public string Empgrupo_cod { get; set; }
    public string Emp_cod { get; set; }
}

/// <summary>
/// Datos necesarios para crear un usuario administrador
/// </summary>
[DataContract(Name = "UsuariosCreaUsuarioAdministrador")]
public class UsuariosCreaUsuarioAdministrador : UsuariosCreaUsuario
{
	#region Propiedades

    /// <summary>
    /// Required rejects null, empty and whitespace-only text by default, and EmailAddress then
    /// checks the format.
    /// </summary>
    [Required]
    [EmailAddress]
	public new string Email { get; set; }

    [Required]
    public new string Tip_user { get; set; }

    [Required]
    public string Xxx_cod { get; set; }

    [Required]
    public new string Empgrupo_cod { get; set; }

    [Required]
    public new string Emp_cod { get; set; }

    #endregion
}

/// <summary>
/// Datos necesarios para crear un usuario agente o cliente
/// </summary>
[DataContract(Name = "UsuariosCreaUsuarioAgenteOCliente")]
public class UsuariosCreaUsuarioAgenteOCliente : UsuariosCreaUsuario
{
	#region Propiedades

    [Required]
    [EmailAddress]
	public new string Email { get; set; }

    [Required]
    public new string Tip_user { get; set; }

    /// <summary>
    /// Required on int? fails only when no number is given.
    /// </summary>
    [Required]
    public int? Xxx_cod { get; set; }

    [Required]
    public new string Empgrupo_cod { get; set; }

    [Required]
    public new string Emp_cod { get; set; }

    #endregion
}

#endregion
