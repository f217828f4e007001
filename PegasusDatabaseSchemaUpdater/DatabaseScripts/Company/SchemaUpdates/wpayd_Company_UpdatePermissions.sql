-- Permissions of table [wpayd]: the roles get no grants beyond their membership.
SELECT ''
