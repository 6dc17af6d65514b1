/*
 * Runs registration, login and a sortable ranking grid on one page, all against the User table.
 * Registration checks whether the trimmed name exists and, if not, stores it with the value from
 * hash. Login recomputes that value and requires both columns to match before redirecting with the
 * name in the query string. Sort column and direction are kept in ViewState, which is seeded on
 * first load and changed by ranklist_Sorting. Each call to bind reads that ViewState to order the
 * grid.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;



namespace WebApplication4
{



    public partial class WebForm2 : System.Web.UI.Page
    {
        public string username;
        public string Sql = "Data Source=.;Initial Catalog=hold'em poker;Trusted_Connection=SSPI";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                ViewState["SortOrder"] = "rank";   //Indicates the default Sort Order at Loading
                ViewState["OrderDire"] = "ASC";     //For Change the Sort Order
                bind();
            }
            // These widths are set on every request, postbacks included, because they sit outside
            // the IsPostBack check.
            ranklist.Columns[0].ItemStyle.Width = 80;
            ranklist.Columns[1].ItemStyle.Width = 70;
        }

        protected void ButtonReg_Click1(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Sql))
            {
                string sql1 = "select * from [User] where UserName=@UserName";//判断用户是否已被注册
                conn.Open();
                SqlCommand cmd1 = new SqlCommand() { Connection = conn, CommandText = sql1 };
                cmd1.Parameters.AddWithValue("@UserName", TextBoxUserName.Text.Trim());
                SqlDataReader reader = cmd1.ExecuteReader();
                if (reader.Read())
                {
                    Response.Write("<script>alert('用户已存在')</script>");
                }
                else
                {
                    string sql2 = "insert into [User](UserName,Password) values(@UserName,@Password)";//将用户名密码插入数据库
                    // The reader must be closed before cmd2 runs on the same connection, which
                    // allows only one open reader at a time.
                    reader.Close();

                    SqlCommand cmd2 = new SqlCommand() { Connection = conn, CommandText = sql2 };
                    cmd2.Parameters.AddWithValue("@UserName", TextBoxUserName.Text.Trim());
                    // Both name and password are trimmed before hashing, and login trims them the
                    // same way, so the stored and recomputed values match.
                    cmd2.Parameters.AddWithValue("@Password", hash(TextBoxUserName.Text.Trim(), textPassword.Text.Trim()));
                    cmd2.ExecuteNonQuery();
                    Response.Write("<script>alert('注册成功')</script>");
                }
            }
        }

        protected void ButtonLog_Click(object sender, EventArgs e)
        {
            using (SqlConnection conn = new SqlConnection(Sql))
            {
                conn.Open();
                SqlCommand cmd = new SqlCommand(Sql, conn);
                string sql = "select * from [User] where UserName=@UserName and Password=@Password";//判断用户和密码是否匹配
                cmd.Connection = conn;
                cmd.CommandText = sql;
                cmd.Parameters.AddWithValue("@UserName", TextBoxUserName.Text.Trim());
                cmd.Parameters.AddWithValue("@Password", hash(TextBoxUserName.Text.Trim(), textPassword.Text.Trim()));
                SqlDataReader reader = cmd.ExecuteReader();
                if (reader.Read())
                {

                    username = TextBoxUserName.Text;
                    // Response.Redirect ends the request here, and the using block still disposes
                    // the connection.
                    Response.Redirect("/WebForm1.aspx?username=" + username);
                }
                else
                    Response.Write("<script>alert('用户名或密码错误')</script>");
            }
        }

        protected void ranklist_Sorting(object sender, GridViewSortEventArgs e)
        {

            string _sortExpression = e.SortExpression;
            // For example, with SortOrder "rank" and OrderDire "ASC", clicking rank flips the
            // direction to "Desc". Clicking another column changes only the column and keeps the
            // current direction.
            if (ViewState["SortOrder"].ToString() == _sortExpression)//如果点的是同一个列名，加方向变量
            {
                if (ViewState["OrderDire"].ToString() == "Desc")
                {
                    ViewState["OrderDire"] = "ASC";
                }
                else
                {
                    ViewState["OrderDire"] = "Desc";
                }
            }
            else//否则变更列名
            {
                ViewState["SortOrder"] = e.SortExpression;
            }
            bind();
        }
        /// <summary>
        /// The salt is the SHA-256 of the UTF-8 user name, so the same name and password always
        /// give the same output. PBKDF2 runs 10000 iterations and returns 20 bytes, which encode as
        /// a 28-character Base64 string.
        /// </summary>
        public static string hash(string userName, string password)//密码以用户名为盐散列后存储
        {
            byte[] salt = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(userName));
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                return Convert.ToBase64String(pbkdf2.GetBytes(20));
            }
        }
        public void bind()
        {
            string sql = "select top 15 * from [User]";

            using (SqlConnection conn = new SqlConnection(Sql))
            {
                SqlDataAdapter adapter = new SqlDataAdapter(sql, conn);
                DataSet ds = new DataSet();
                conn.Open();
                adapter.Fill(ds);
                // Sorting happens in memory over the 15 rows already fetched, using a string such
                // as "rank ASC".
                ds.Tables[0].DefaultView.Sort = ViewState["SortOrder"] + " " + ViewState["OrderDire"];
                ranklist.DataSource = ds.Tables[0].DefaultView;
                ranklist.DataBind();
                conn.Close();
            }
        }


    }
}
