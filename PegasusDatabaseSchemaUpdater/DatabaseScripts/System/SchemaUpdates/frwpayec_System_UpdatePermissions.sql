-- Permissions of table [frwpayec]: the roles get no grants beyond their membership.
SELECT ''
