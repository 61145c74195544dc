/*
 * Contract applying JSON Patch operations to a customer contact picked by type code and name; the
 * result holds Email as an Email value.
 */
using Dalrazo.Jsons.Modelos;
using Dalrazo.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IContactosClienteActualiza
{
    Contacto Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre, JsonPatchOperacion[] p_valores);

    public record Contacto(string Contactip_cod, string Nombre, string Telefono, Email Email);
}
