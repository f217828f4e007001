-- Permissions of table [cbatch]: the roles get no grants beyond their membership.
SELECT ''
