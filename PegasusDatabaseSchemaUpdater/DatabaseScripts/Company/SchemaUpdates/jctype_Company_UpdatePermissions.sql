-- Permissions of table [jctype]: the roles get no grants beyond their membership.
SELECT ''
