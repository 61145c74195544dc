/*
 * Converts the address record returned by the IDireccionesPedidoVentaDameFicha use case into an
 * immutable response object for the sales-order controllers. Callers pass the use-case Direccion
 * to DeModeloDeCasoDeUso, or directly to AModeloDeRespuesta, and every field is copied through the
 * constructor. A null input gives a null result, not an empty object.
 */
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta;

/// <summary>
/// The contract name is set explicitly, so it stays the same if the class is renamed.
/// </summary>
[DataContract(Name = "DireccionesPedidoVentaDameFichaOkDireccion")]
public class DireccionesPedidoVentaDameFichaOkDireccion
{
    /// <summary>
    /// Properties are init-only, so once the constructor has filled them they can change only
    /// through an object initializer.
    /// </summary>
    public string Tipo { get; init; }
    
    public string Rsocdir_cod { get; init; }
    
    public string Rsocdir_nom { get; init; }
    
    public string Dir { get; init; }
    
    public string Cod_postal { get; init; }
    
    public string Poblac_cod { get; init; }
    
    public string Poblac_nom { get; init; }
    
    public string Provi_cod { get; init; }
    
    public string Provi_nom { get; init; }
    
    public string Paises_cod { get; init; }
    
    public string Paises_nom { get; init; }
    
    public string Telefono { get; init; }
    
    /// <summary>
    /// EmailAddress takes effect only where DataAnnotations validation runs on this object. It
    /// never alters the stored text, and a null value passes it.
    /// </summary>
    [System.ComponentModel.DataAnnotations.EmailAddress]
    public string Email { get; init; }
    
    public string Telefax { get; init; }
    
    /// <summary>
    /// Constructor del modelo de respuesta para la respuesta OK del caso de uso <see cref="IDireccionesPedidoVentaDameFicha"/>.
    /// </summary>
    public DireccionesPedidoVentaDameFichaOkDireccion(
        string p_tipo,
        string p_rsocdir_cod,
        string p_rsocdir_nom,
        string p_dir,
        string p_cod_postal,
        string p_poblac_cod,
        string p_poblac_nom,
        string p_provi_cod,
        string p_provi_nom,
        string p_paises_cod,
        string p_paises_nom,
        string p_telefono,
        string p_email,
        string p_telefax
    ) 
    {
        // Each parameter is copied unchanged to the property of the same name, with no trimming or
        // checks, so null strings stay null.
        Tipo = p_tipo;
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

    /// <summary>
    /// Asignar al modelo de resultado Ok
    /// </summary>
    public static DireccionesPedidoVentaDameFichaOkDireccion? AModeloDeRespuesta(IDireccionesPedidoVentaDameFicha.Direccion? p_valor)
    {
        // When there is no use-case address, the method returns null, so callers can pass an
        // absent address along without checking it first.
        if (p_valor is not null)
        {
            // Arguments follow the constructor's parameter order. Email goes through ToString, so
            // whatever type the use-case model uses for it arrives here as text.
            return new
                DireccionesPedidoVentaDameFichaOkDireccion
                (p_valor.Tipo,
                    p_valor.Rsocdir_cod,
                    p_valor.Rsocdir_nom,
                    p_valor.Dir,
                    p_valor.Cod_postal,
                    p_valor.Poblac_cod,
                    p_valor.Poblac_nom,
                    p_valor.Provi_cod,
                    p_valor.Provi_nom,
                    p_valor.Paises_cod,
                    p_valor.Paises_nom,
                    p_valor.Telefono,
                    p_valor.Email.ToString(),
                    p_valor.Telefax
                );
        }

        return null;
    }

    /// <summary>
    /// Obtener el modelo de respuesta a partir del modelo de un caso de uso
    /// </summary>
    public static DireccionesPedidoVentaDameFichaOkDireccion? DeModeloDeCasoDeUso(IDireccionesPedidoVentaDameFicha.Direccion? p_valor) => 
        AModeloDeRespuesta(p_valor);
}
