
/*
 * Contract removing a customer contact picked by type code and name.
 */
namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes;

public interface IContactosClienteBorra
{
    void Ejecuta(string p_empgrupo_cod, int p_ggclipr_cod, string p_contactip_cod, string p_nombre);
}
