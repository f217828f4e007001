-- Permissions of table [cstwh]: the roles get no grants beyond their membership.
SELECT ''
