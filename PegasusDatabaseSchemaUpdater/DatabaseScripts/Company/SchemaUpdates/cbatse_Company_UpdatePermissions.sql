-- Permissions of table [cbatse]: the roles get no grants beyond their membership.
SELECT ''
