namespace ObteTo.Gdm.Base
{
}
