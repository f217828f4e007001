-- Permissions of table [hjobs]: the roles get no grants beyond their membership.
SELECT ''
