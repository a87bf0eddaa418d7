namespace java.security
{
};
