namespace Cytebex.POC.DM.SQLDataAcess
{
}
