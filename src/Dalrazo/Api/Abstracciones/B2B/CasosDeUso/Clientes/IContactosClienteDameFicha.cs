
/*
 * Contract reading one customer contact by type code and name, with Email as a plain string.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IContactosClienteDameFicha
{
    Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, string Email);
}
