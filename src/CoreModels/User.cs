namespace Lannoza.CoreModels
{
    /// <summary>
    /// User record without the password hash. The flags are kept as the text "Yes" or "No", and
    /// lists show the user name.
    /// </summary>
    public class User
    {
        public int Id { get; private set; }
        public string Name { get; private set; }
        public string Email { get; private set; }
        public string ADLogin { get; private set; }
        public string Login { get; private set; }
        public string IsEnabled { get; private set; }
        public string IsAdministrator { get; private set; }
        public string IsDeleted { get; private set; }

        public User(int id, string name, string email, string adLogin, string login, string isEnabled, string isAdministrator, string isDeleted)
        {
            this.Id = id;
            this.Name = name;
            this.Email = email;
            this.ADLogin = adLogin;
            this.Login = login;
            this.IsEnabled = isEnabled;
            this.IsAdministrator = isAdministrator;
            this.IsDeleted = isDeleted;
        }

        public override string ToString()
        {
            return this.Name;
        }
    }
}
