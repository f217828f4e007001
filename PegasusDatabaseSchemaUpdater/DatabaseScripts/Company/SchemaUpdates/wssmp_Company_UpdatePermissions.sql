-- Permissions of table [wssmp]: the roles get no grants beyond their membership.
SELECT ''
